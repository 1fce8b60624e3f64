// Replaces the OAuth 1.0 signing helper: HMAC-SHA1 signatures over the request as RFC 5849 sets out.
using System.Security.Cryptography;
using System.Text;

namespace OAuth
{
	public class OAuthBase
	{
		public string GenerateNonce() => Guid.NewGuid().ToString("N");
		public string GenerateTimeStamp() => DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString();
		public string UrlEncode(string value) => Uri.EscapeDataString(value ?? "");

		public string GenerateSignature(Uri url, string consumerKey, string consumerSecret, string token, string tokenSecret, string httpMethod, string timeStamp, string nonce, out string normalizedUrl, out string normalizedRequestParameters)
		{
			IEnumerable<(string name, string value)> parameters = url.Query.TrimStart('?').Split('&', StringSplitOptions.RemoveEmptyEntries)
				.Select(p => p.Split('=', 2))
				.Select(p => (Uri.UnescapeDataString(p[0]), p.Length > 1 ? Uri.UnescapeDataString(p[1]) : ""))
				.Append(("oauth_consumer_key", consumerKey)).Append(("oauth_nonce", nonce)).Append(("oauth_signature_method", "HMAC-SHA1"))
				.Append(("oauth_timestamp", timeStamp)).Append(("oauth_version", "1.0"));
			if (!string.IsNullOrEmpty(token))
				parameters = parameters.Append(("oauth_token", token));
			normalizedRequestParameters = string.Join("&", parameters.Select(p => (name: UrlEncode(p.name), value: UrlEncode(p.value)))
				.OrderBy(p => p.name, StringComparer.Ordinal).ThenBy(p => p.value, StringComparer.Ordinal).Select(p => p.name + "=" + p.value));
			normalizedUrl = url.Scheme + "://" + url.Host + (url.IsDefaultPort ? "" : ":" + url.Port) + url.AbsolutePath;
			string baseString = httpMethod.ToUpperInvariant() + "&" + UrlEncode(normalizedUrl) + "&" + UrlEncode(normalizedRequestParameters);
			using (var hmac = new HMACSHA1(Encoding.ASCII.GetBytes(UrlEncode(consumerSecret) + "&" + UrlEncode(tokenSecret))))
				return Convert.ToBase64String(hmac.ComputeHash(Encoding.ASCII.GetBytes(baseString)));
		}
	}
}
