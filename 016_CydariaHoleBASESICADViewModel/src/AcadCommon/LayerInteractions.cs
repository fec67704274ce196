using Autodesk.AutoCAD.DatabaseServices;
using Cydaria.HoleBASESI_CAD.Manager.Common;
using Cydaria.HoleBASESI_CAD.Manager.ExtendedTransactions;
using Cydaria.HoleBASESI_CAD.ViewModel.Common.Interaction;

namespace Cydaria.HoleBASESI_CAD.ViewModel.AcadCommon
{
	public class LayerInteractions
	{
		/// <summary>
		/// Attempt to unlock a layer, with a message if the layer was locked.
		/// </summary>
		/// <param name="layerId"></param>
		/// <returns>Whether unlock was accepted</returns>
		public static bool UnlockLayer(ObjectId layerId, string message, AcadTransaction transaction)
		{
			var result = false;

			if (Layer.IsLayerLocked(layerId, transaction))
			{
				// The Question answer is compared against OK, which shares its value with Yes.
				if (Interactions.ShowMessage(null, message, MessageType.Question) == MessageResult.OK)
				{
					Layer.UnlockLayer(layerId, transaction);
					result = true;
				}
			}
			else
			{
				result = true;
			}

			return result;
		}
	}
}
