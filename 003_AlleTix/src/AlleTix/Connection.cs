/*
 * Reports whether this machine can reach a fixed HTTPS address, and whether a proxy on the way
 * asks for authentication. CanConnectToWeb installs the system proxy, with default credentials, as
 * the process-wide WebRequest.DefaultWebProxy and asks it how the test address would be routed. A
 * direct route is probed with one WebClient download. A proxied route goes through
 * CheckAuthRequired, whose outcome is mapped to ConnectionResult. Any exception ends as No.
 * GetProxyServer reads the same DefaultWebProxy.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;

namespace AlleTix
{
    public class Connection
    {
        public enum ConnectionResult
        {
            Yes,No,AuthRequired
        }

        /// <summary>
        /// Outcomes of CheckAuthRequired; it never returns NameResolutionFailure.
        /// </summary>
        private enum WebClientResult
        {
            NameResolutionFailure, NoProxyAuthenticationRequired, ProxyNameResolutionFailure, ProxyAuthenticationRequired
        }


        private const string ProxyTestURL = "https://connectedservices.vendor-services.example";

        public ConnectionResult CanConnectToWeb()
        {            
            try
            {
                // The system's proxy settings: GetProxy hands back the test URL itself only when the
                // request goes direct.
                IWebProxy myProxy = WebRequest.GetSystemWebProxy();
                myProxy.Credentials = CredentialCache.DefaultCredentials;
                // From here on every WebRequest and WebClient in the process uses this proxy,
                // including CheckAuthRequired and GetProxyServer.
                WebRequest.DefaultWebProxy = myProxy;
                string proxyResponse = WebRequest.DefaultWebProxy.GetProxy(new Uri(ProxyTestURL)).ToString();

                if (proxyResponse.Contains(ProxyTestURL))
                {
                    WebClient httpClient = new System.Net.WebClient();
                    try
                    {
                        httpClient.Credentials = myProxy.Credentials;
                        httpClient.OpenRead(Connection.ProxyTestURL).Close();
                        return ConnectionResult.Yes;
                    }
                    catch (System.Net.WebException ex)
                    {
                        WebExceptionStatus status = ex.Status;
                        if (status.ToString().Equals(WebClientResult.NameResolutionFailure))
                        {
                            return ConnectionResult.No;
                        }
                    }
                    finally
                    {
                        httpClient.Dispose();
                    }
                }
                else
                {
                    WebClientResult result = CheckAuthRequired();

                    if (result == WebClientResult.NoProxyAuthenticationRequired)
                    {
                        return ConnectionResult.Yes;
                    }
                    else if (result == WebClientResult.ProxyNameResolutionFailure)
                    {
                        return ConnectionResult.No;
                    }
                    else if (result == WebClientResult.ProxyAuthenticationRequired)
                    {
                        return ConnectionResult.AuthRequired;
                    }
                    else
                    {
                        return ConnectionResult.No;
                    }
                }

                // Reached when the direct probe throws a WebException that the catch does not turn
                // into a return.
                return ConnectionResult.No;

            }
            catch (System.Exception)
            {
                return Connection.ConnectionResult.No;
            }
        }

        /// <summary>
        /// Opens the test URL through the default proxy without setting credentials. A failure with
        /// no response counts as a proxy name failure, and a proxy authentication status (407) as
        /// authentication required. Any other WebException is rethrown, and a response that is not
        /// an HttpWebResponse raises a cast exception; the outer catch in CanConnectToWeb turns
        /// both into No.
        /// </summary>
        private WebClientResult CheckAuthRequired()
        {
            WebClient httpClient = new System.Net.WebClient();
            try
            {
                httpClient.OpenRead(Connection.ProxyTestURL).Close();
                return WebClientResult.NoProxyAuthenticationRequired;
            }
            catch (System.Net.WebException ex)
            {
                if (ex.Response == null)
                {
                    return WebClientResult.ProxyNameResolutionFailure;
                }
                if (((HttpWebResponse)ex.Response).StatusCode.ToString().Equals("ProxyAuthenticationRequired"))
                {
                    return WebClientResult.ProxyAuthenticationRequired;
                }
                if (ex.Status.ToString().Equals("ProxyNameResolutionFailure"))
                {
                    return WebClientResult.ProxyNameResolutionFailure;
                }

                throw ex;
            }
            finally
            {
                httpClient.Dispose();
            }
        }

        public string GetProxyServer()
        {
            try
            {
                return string.Format("{0};{1}",
                    WebRequest.DefaultWebProxy.GetProxy(new Uri("http://www.vendor-home.example")).Authority,
                    WebRequest.DefaultWebProxy.GetProxy(new Uri("http://www.vendor-home.example")).Port);
            }
            catch (System.Exception)
            {
                return ";";
            }
        }
    }
}
