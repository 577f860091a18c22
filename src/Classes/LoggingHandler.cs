/*
 * Sits in the HttpClient handler chain and writes one Serilog entry per request, timed from just
 * before the inner handler is called.
 */
using System.Diagnostics;
using Serilog;

namespace WebApi_Cfg.Classes
{
    /// <summary>
    /// Logs each request and its answer: method, address, status and time taken.
    /// </summary>
    public class LoggingHandler : DelegatingHandler
    {
        public LoggingHandler(HttpMessageHandler innerHandler) : base(innerHandler)
        {
        }

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            var watch = Stopwatch.StartNew();
            try
            {
                var response = await base.SendAsync(request, cancellationToken);
                // Logged for every status, error statuses included; the elapsed time is read when
                // the inner handler returns.
                Log.Information("HTTP {Method} {Uri} -> {Status} in {Elapsed} ms", request.Method, request.RequestUri, (int)response.StatusCode, watch.ElapsedMilliseconds);
                return response;
            }
            catch (Exception ex)
            {
                Log.Error(ex, "HTTP {Method} {Uri} failed in {Elapsed} ms", request.Method, request.RequestUri, watch.ElapsedMilliseconds);
                // Rethrown after logging, so the caller's own catch still sees the failure.
                throw;
            }
        }
    }
}
