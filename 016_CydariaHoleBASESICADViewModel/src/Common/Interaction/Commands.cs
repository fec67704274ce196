/*
 * Message kinds and results; Yes shares 0 with OK and No shares 1 with Cancel.
 */
namespace Cydaria.HoleBASESI_CAD.ViewModel.Common.Interaction
{
	public enum MessageType : byte
	{
		Information,
		Warning,
		Question,
		Retry,
		Custom
	}

	public enum MessageResult : byte
	{
		OK = 0,
		Cancel = 1,
		Retry = 2,
		Yes = 0,
		No = 1,
		NoResponse = 4
	}
}
