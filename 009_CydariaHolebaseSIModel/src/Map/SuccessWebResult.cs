/*
 * A successful web result that wraps a response stream; Accept is implemented explicitly, so
 * dispatch needs an IWebResult reference.
 */
namespace Cydaria.HolebaseSI.Model.Map
{
	using System.IO;

	public sealed class SuccessWebResult : IWebResult
	{
		private readonly Stream _stream;

		/// <summary>
		/// The stream is only stored here and is neither read nor disposed.
		/// </summary>
		public SuccessWebResult(Stream stream)
		{
			_stream = stream;
		}

		public Stream Stream
		{
			get { return _stream; }
		}

		void IWebResult.Accept(IWebResultVisitor iWebResultVisitor)
		{
			iWebResultVisitor.Visit(this);
		}
	}
}
