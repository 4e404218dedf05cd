/*
 * A client on which the survey service sets the base address, path, headers and a JSON body, then
 * sends the request and reads the response as a string.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace HandelsRegister.Models
{
    public interface IHttpClient
    {
        Uri BaseUri { get; set; }
        string Path { get; set; }

        Task<string> GetResponseStringAsync();
        Task<string> GetResponseStringAsync(CancellationToken ct);
        void SetParameter(string key, object value);
        void DeleteAllParameters();
        void AddHeader(string key, string value);
        void AddJsonBody(object body);
    }
}
