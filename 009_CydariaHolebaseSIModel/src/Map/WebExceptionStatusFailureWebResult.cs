/*
 * A failed web result that carries a WebExceptionStatus and implements both the failure-result and
 * general-result interfaces.
 */
namespace Cydaria.HolebaseSI.Model.Map
{
	using System.Net;

	public sealed class WebExceptionStatusFailureWebResult : IFailureWebResult, IWebResult
	{
		private readonly WebExceptionStatus _webExceptionStatus;

		public WebExceptionStatusFailureWebResult(WebExceptionStatus webExceptionStatus)
		{
			_webExceptionStatus = webExceptionStatus;
		}

		public WebExceptionStatus WebExceptionStatus
		{
			get { return _webExceptionStatus; }
		}

		/// <summary>
		/// Accept is implemented explicitly for each interface, so which visitor runs depends on
		/// the reference the caller holds: IFailureWebResult reaches a failure visitor, and
		/// IWebResult reaches a web result visitor.
		/// </summary>
		void IFailureWebResult.Accept(IFailureWebResultVisitor iFailureWebResultVisitor)
		{
			iFailureWebResultVisitor.Visit(this);
		}

		void IWebResult.Accept(IWebResultVisitor iWebResultVisitor)
		{
			iWebResultVisitor.Visit(this);
		}
	}
}
