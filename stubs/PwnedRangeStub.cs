// Stand-in for the Pwned Passwords range service, which these machines cannot reach. Registered for the
// service's URL, it answers WebRequest.Create with the SUFFIX:COUNT lines of the passwords it was given.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// Counts the SHA-1 hashes of the registered passwords that match the requested prefix; a prefix
/// not five characters long throws in WebRequest.Create, whereas a real HTTP request fails only in
/// GetResponse.
/// </summary>
public class PwnedRangeStub : IWebRequestCreate
{
    private readonly string[] passwords;

    private PwnedRangeStub(string[] passwords) { this.passwords = passwords; }

    public static void Register(params string[] passwords)
    {
        WebRequest.RegisterPrefix("https://api.pwnedpasswords.com/range/", new PwnedRangeStub(passwords));
    }

    public WebRequest Create(Uri uri)
    {
        string prefix = uri.Segments[uri.Segments.Length - 1];
        if (prefix.Length != 5)
            throw new WebException("The hash prefix was not in a valid format");
        var lines = passwords.GroupBy(p => Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(p))))
            .Where(g => g.Key.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
            .Select(g => g.Key.Substring(5) + ":" + g.Count());
        return new Request(Encoding.UTF8.GetBytes(string.Join("\r\n", lines)));
    }

    private class Request : WebRequest
    {
        private readonly byte[] body;
        public Request(byte[] body) { this.body = body; }
        public override WebResponse GetResponse() => new Response(body);
    }

    private class Response : WebResponse
    {
        private readonly byte[] body;
        public Response(byte[] body) { this.body = body; }
        public override Stream GetResponseStream() => new MemoryStream(body);
    }
}
