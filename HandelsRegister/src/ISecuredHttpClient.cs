using System;
using System.Threading;
using System.Threading.Tasks;

namespace HandelsRegister
{
    /// <summary>
    /// The client every API service sends its form parameters through; the platform supplies the
    /// certificate, the device id and the platform name.
    /// </summary>
    public interface ISecuredHttpClient
    {
        Uri BaseUri { get; set; }
        string Path { get; set; }

        Task<string> GetResponseStringAsync();
        Task<string> GetResponseStringAsync(CancellationToken ct);
        void SetParameter(string key, object value);
        void DeleteAllParameters();
        void SetRestRequestTimeout(int timeout);
        string GetDeviceId();
        string GetPlatform();
    }
}
