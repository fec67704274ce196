/*
 * Runs a WebRequest on a background task and turns the outcome into an IWebResult that can be
 * cancelled through the parameter's token. GetWebResult starts the work and logs faults.
 * GetWebResultAsync blocks on GetResponse, turns a WebException into a failure result, and
 * otherwise buffers the response body in memory. When the token is cancelled, OnCancelled aborts
 * the request, and a shared lock stops an abort from running while the response is being read.
 */
using Cydaria.HolebaseSI.Manager.Common.Concurrency;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Model.Common.Concurrency;
using Cydaria.HolebaseSI.Model.Map;

using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;

namespace Cydaria.HolebaseSI.Manager.Map
{
	public sealed class WebRequestAsyncParameter : AsyncParameter
	{
		private readonly WebRequest _webRequest;
		public WebRequestAsyncParameter(WebRequest webRequest)
		{
			_webRequest = webRequest;
		}

		public WebRequest WebRequest
		{
			get { return _webRequest; }
		}
	}

	public sealed class WebRequestCancellationContext : CancellationContext
	{
		private readonly WebRequestAsyncParameter _webRequestAsyncParameter;
		/// <summary>
		/// Shared by the response-reading block and OnCancelled, so aborting and copying the body
		/// never overlap.
		/// </summary>
		private readonly object _webRequestLock;
		private WebRequestCancellationContext(WebRequestAsyncParameter webRequestAsyncParameter)
			: base(webRequestAsyncParameter.CancellationToken)
		{
			_webRequestAsyncParameter = webRequestAsyncParameter;
			_webRequestLock = new object();
		}

		public static Task<IWebResult> GetWebResult(WebRequestAsyncParameter webRequestAsyncParameter)
		{
			// The task starts on the default scheduler with a new context built from the same
			// parameter, so each request gets its own lock and cancellation registration.
			var getWebResultTask = Tasks.StartNew(new WebRequestCancellationContext(webRequestAsyncParameter).GetWebResultAsync, webRequestAsyncParameter, TaskScheduler.Default);

			getWebResultTask.OnFaultedLogError();

			return getWebResultTask;
		}

		private IWebResult GetWebResultAsync(WebRequestAsyncParameter webRequestAsyncParameter)
		{
			webRequestAsyncParameter.ThrowIfCancellationRequested();

			IWebResult iWebResult;
			WebResponse webResponse;

			try
			{
				webResponse = _webRequestAsyncParameter.WebRequest.GetResponse();

				iWebResult = null;
			}
			catch (WebException webException)
			{
				// Network failures, timeouts and aborts surface from GetResponse as WebException
				// and become a failure result carrying its Status. Other exceptions propagate and
				// fault the task, where OnFaultedLogError logs them.
				Log.Error(_webRequestAsyncParameter.WebRequest.RequestUri.ToString() + " : " + webException.Message, webException);

				webResponse = null;

				iWebResult = new WebExceptionStatusFailureWebResult(webException.Status);
			}

			// Because OnCancelled takes the same lock, an abort cannot start while the body is
			// being copied, and an abort already underway finishes before this block begins.
			lock (_webRequestLock)
			{
				CancelCancellation();

				if (iWebResult == null)
				{
					webRequestAsyncParameter.ThrowIfCancellationRequested();

					using (webResponse)
					{
						using (var responseStream = webResponse.GetResponseStream())
						{
							webRequestAsyncParameter.ThrowIfCancellationRequested();

							// ContentLength is -1 when the length is unknown, so it is clamped to
							// 0 for the initial capacity, and the stream still grows as CopyTo
							// writes. For example, 2048 gives capacity 2048, and -1 gives 0.
							var memoryStream = new MemoryStream((int)Math.Max(webResponse.ContentLength, 0));

							responseStream.CopyTo(memoryStream);

							// Rewound so the consumer of SuccessWebResult reads from the first
							// byte.
							memoryStream.Seek(0, SeekOrigin.Begin);

							webRequestAsyncParameter.ThrowIfCancellationRequested();

							iWebResult = new SuccessWebResult(memoryStream);
						}
					}
				}
			}

			// Checked once more after the lock, so a cancellation that arrived during the copy, or
			// on the failure path, takes precedence over returning a result.
			webRequestAsyncParameter.ThrowIfCancellationRequested();

			return iWebResult;
		}

		protected override void OnCancelled()
		{
			lock (_webRequestLock)
			{
				CancelCancellation();

				_webRequestAsyncParameter.WebRequest.Abort();
			}
		}
	}
}
