/*
 * Collects the settings for one web request (URI, extra query parameters, credentials, timeout and
 * cancellation token), and Build turns them into a Task<IWebResult>. Build merges the extra
 * parameters over those already in the URI, creates the WebRequest and hands it to
 * WebRequestCancellationContext. An unusable URI or an unsupported scheme gives an already
 * completed InvalidUriFailureWebResult task instead of an exception. SetUri must be called before
 * Build, and after disposal Build throws ObjectDisposedException.
 */
using Cydaria.HolebaseSI.Manager.Common.Concurrency;
using Cydaria.HolebaseSI.Model.Map;

using System;
using System.Collections.Specialized;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Web;

namespace Cydaria.HolebaseSI.Manager.Map
{
	public sealed class WebResultBuilder : IDisposable
	{
		private bool _isDisposed;

		private UriProvider _uriProvider;

		private CancellationToken _cancellationToken;
		private ICredentials _iCredentials;
		private NameValueCollection _queryParameters;
		private TimeSpan? _timeout;

		public WebResultBuilder()
		{
			// This assigns the process-wide ServicePointManager callback, so each new builder
			// affects every request in the application, not only its own. The callback accepts a
			// certificate only when there are no SSL policy errors.
			ServicePointManager.ServerCertificateValidationCallback = ValidateServerCertificate;

			_cancellationToken = CancellationToken.None;

			_queryParameters = new NameValueCollection();
		}

		public CancellationToken CancellationToken
		{
			get
			{
				return _cancellationToken;
			}
			set
			{
				_cancellationToken = value;
			}
		}

		public ICredentials ICredentials
		{
			get
			{
				return _iCredentials;
			}
			set
			{
				_iCredentials = value;
			}
		}

		public NameValueCollection QueryParameters
		{
			get
			{
				return _queryParameters;
			}
		}

		public TimeSpan? Timeout
		{
			get
			{
				return _timeout;
			}
			set
			{
				_timeout = value;
			}
		}

		public Task<IWebResult> Build()
		{
			if (_isDisposed)
			{
				throw new ObjectDisposedException("WebResultBuilder has been disposed");
			}

			var webResultTask = default(Task<IWebResult>);

			if (_uriProvider.GetUri(out var uri))
			{
				var uriBuilder = new UriBuilder(uri);

				var queryParameters = HttpUtility.ParseQueryString(uriBuilder.Query);

				// Builder values replace any parameter of the same name already in the URI. For
				// example, ?a=1&b=2 with a=9 set here becomes a=9&b=2.
				foreach (var key in _queryParameters.AllKeys)
				{
					var value = _queryParameters[key];

					queryParameters[key] = value;
				}

				uriBuilder.Query = queryParameters.ToString();

				uri = uriBuilder.Uri;

				var webRequest = default(WebRequest);

				try
				{
					// WebRequest.Create throws NotSupportedException for a scheme with no
					// registered handler, and that case is reported as an invalid URI.
					webRequest = WebRequest.Create(uri);
				}
				catch (NotSupportedException)
				{
					webRequest = null;
				}

				if (webRequest == null)
				{
					webResultTask = Tasks.GetCompletedTask<IWebResult>(new InvalidUriFailureWebResult());
				}
				else
				{
					webRequest.Credentials = _iCredentials;

					if (_timeout.HasValue)
					{
						// TotalMilliseconds is a double and can exceed the int range, so it is
						// capped at int.MaxValue before the cast. For example, 30 seconds gives
						// 30000.
						int timeout = (int)Math.Min(int.MaxValue, _timeout.Value.TotalMilliseconds);

						webRequest.Timeout = timeout;
					}

					webResultTask = WebRequestCancellationContext.GetWebResult(new WebRequestAsyncParameter(webRequest) { CancellationToken = _cancellationToken });
				}
			}
			else
			{
				webResultTask = Tasks.GetCompletedTask<IWebResult>(new InvalidUriFailureWebResult());
			}

			return webResultTask;
		}

		/// <summary>
		/// Dispose is implemented explicitly, so callers need an IDisposable reference or a using
		/// block to call it.
		/// </summary>
		void IDisposable.Dispose()
		{
			Dispose(true);

			GC.SuppressFinalize(this);
		}

		private bool ValidateServerCertificate(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certification, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors)
		{
			return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None;
		}

		private void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Clearing the URI provider and parameters is what makes a later Build unusable;
				// the guard flag is set alongside them.
				_iCredentials = null;
				_queryParameters = null;
				_timeout = null;
				_uriProvider = null;

				_isDisposed = true;
			}
		}

		public void SetUri(string uri)
		{
			_uriProvider = new StringUriProvider(uri);
		}

		public void SetUri(Uri uri)
		{
			_uriProvider = new UriUriProvider(uri);
		}

		/// <summary>
		/// Lets both SetUri overloads store their input and defer validation until Build asks for
		/// the Uri.
		/// </summary>
		private abstract class UriProvider
		{
			public abstract bool GetUri(out Uri uri);
		}

		private sealed class StringUriProvider : UriProvider
		{
			private readonly string _uri;

			public StringUriProvider(string uri)
			{
				_uri = uri;
			}

			public override bool GetUri(out Uri uri)
			{
				// A string is validated only when Build runs, and a false result there becomes
				// InvalidUriFailureWebResult.
				return MapManager.TryCreateUri(_uri, out uri);
			}
		}

		private sealed class UriUriProvider : UriProvider
		{
			private readonly Uri _uri;

			public UriUriProvider(Uri uri)
			{
				_uri = uri;
			}

			public override bool GetUri(out Uri uri)
			{
				uri = _uri;

				// A null Uri given to SetUri is reported as a failure here rather than thrown.
				return _uri != null;
			}
		}
	}
}
