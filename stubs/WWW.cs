// Stand-in for Unity's UnityEngine.WWW: a real HTTP GET through HttpClient.
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : IDisposable
    {
        private readonly HttpClient client = new HttpClient();
        private readonly Task<string> request;
        public bool isDone => request.IsCompleted;
        public string error => request.Exception?.InnerException.Message;
        public string text => request.Result;
        public WWW(string url) => this.request = client.GetStringAsync(url);
        public void Dispose() => client.Dispose();
    }
}
