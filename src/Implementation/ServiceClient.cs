/*
 * Posts a SOAP message to one of two fixed EET endpoints and wraps the reply in a new SoapMessage.
 * Each thread lazily gets its own instance through Instance. CallWebService picks the URL from the
 * environment, sends the document as UTF-8 XML with a SOAPAction header and reads the whole
 * response. Every failure is rethrown as a plain Exception with a localized message.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace JaltaTor.EETLibrary.Implementation
{
	#region Class

	/// <summary>
	/// Client implementace klienta pro komunikaci se servisem.
	/// </summary>
	internal class ServiceClient
	{
		#region Constants

		private const string TESTING_URL = "https://pg.eet.cz:443/eet/services/EETServiceSOAP/v3";
		private const string PRODUCTION_URL = "https://prod.eet.cz:443/eet/services/EETServiceSOAP/v3";
		/// <summary>
		/// Milliseconds, applied to WebRequest.Timeout.
		/// </summary>
		private const int TIMEOUT = 5000;

		#endregion Constants

		#region Static Attributes

		/// <summary>
		/// ThreadStatic gives each thread its own field, so the null check in Instance runs once
		/// per thread and needs no lock.
		/// </summary>
		[ThreadStatic]
		private static ServiceClient instance;

		#endregion Static Attributes

		#region Static Properties

		/// <summary>
		/// Vrací instanci pro aktuální vlákno.
		/// </summary>
		public static ServiceClient Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new ServiceClient();
				}

				return instance;
			}
		}

		#endregion Static Properties

		#region Attributes

		/// <summary>
		/// Sent as the SOAPAction header on every request; it is set only in the constructor.
		/// </summary>
		private string action;

		#endregion Attributes

		#region Constructor

		private ServiceClient()
		{
			InitializeServiceInfo();
		}

		#endregion Constructor

		#region Private methods

		private void InitializeServiceInfo()
		{
			action = "OdeslaniTrzby";
		}

		#endregion Private methods

		#region Public methods

		/// <summary>
		/// Volá EET servis s daným dokumentem
		/// v daném prostředí.
		/// </summary>
		/// <param name="message">Dokument pro odeslání.</param>
		/// <param name="environment">Prostředí.</param>
		/// <returns>Odpověď jako dokument.</returns>
		public SoapMessage CallWebService(SoapMessage message, EETEnvironment environment)
		{
			try
			{
				// Nastavení TLS 1.2
				ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

				// Stádné nastaveni
				string serviceUrl = GetServiceUrl(environment);
				WebRequest webRequest = WebRequest.Create(serviceUrl);
				webRequest.Timeout = TIMEOUT;

				// Nastavení požadavku
				byte[] bytes = Encoding.UTF8.GetBytes(message.Document.OuterXml);
				webRequest.ContentType = "text/xml;charset=UTF-8";
				// ContentLength must be the UTF-8 byte count, not the string length, because
				// non-ASCII characters in the XML take more than one byte.
				webRequest.ContentLength = bytes.Length;
				webRequest.Headers.Add("SOAPAction", action);
				webRequest.Method = "POST";

				// Zapis do streamu
				System.IO.Stream requestStream = webRequest.GetRequestStream();
				requestStream.Write(bytes, 0, bytes.Length);
				// The request body must be written and closed before GetResponse is called.
				requestStream.Close();

				using (WebResponse resp = webRequest.GetResponse())
				{
					Stream respStream = resp.GetResponseStream();
					StreamReader reader = new StreamReader(respStream, Encoding.UTF8);
					string result = reader.ReadToEnd();
					return new SoapMessage(result);
				}
			}
			catch (WebException webEx)
			{
				// A timeout gets its own message; any other WebException, such as an HTTP error
				// status, keeps its message as detail.
				if (webEx.Status == WebExceptionStatus.Timeout)
				{
					throw new Exception(ResourceHelper.GetString("error_serviceTimeout", false));
				}
				else
				{
					throw new Exception($"{ResourceHelper.GetString("error_serviceFailed", false)} Detail: {webEx.Message}");
				}
			}
			catch (Exception e)
			{
				// This also catches the NotSupportedException from GetServiceUrl and a reply that
				// the SoapMessage constructor cannot parse.
				throw new Exception(ResourceHelper.GetString("error_serviceFailed", false) + " " + e.Message);
			}
		}

		private string GetServiceUrl(EETEnvironment environment)
		{
			switch (environment)
			{
				case EETEnvironment.TESTING:
					return TESTING_URL;
				case EETEnvironment.PRODUCTION:
					return PRODUCTION_URL;
				default:
					throw new NotSupportedException("Unsupported eet environment");
			}
		}

		#endregion Public methods
	}

	#endregion Class
}
