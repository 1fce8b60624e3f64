/*
 * Builds OAuth 1.0 signed HTTP requests to a web API and parses its JSON replies into plain types.
 * Initialize must run first, because it fills the static device id, OAuth helper and consumer
 * credentials that every request method reads. Each request method builds a URL carrying the
 * device id, signs that exact URL, sends the Request and returns it so the caller can read the
 * response. The Process methods turn the response text into a VelvetorData, an attribute
 * dictionary, or an error code and message pair.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Net;
using System.Text;
using UnityEngine;
using OAuth;
using HTTP;
using MiniJSON;


public static class VelvetorHelper { 

  private static string consumerKey;
  private static string consumerSecret;

  private static string deviceId;
  private static OAuthBase oauthBase;

  /// <summary>
  /// The base URL of the toy web API that every request goes to.
  /// </summary>
  public static string apiBaseUrl = "https://api.evrivia.com/v0_9";

  /// <summary>
  /// Initialized the Velvetor helper.
  /// </summary>
  public static void Initialize() {

    // This identifier is appended as the deviceid query parameter on every request URL.
    deviceId = SystemInfo.deviceUniqueIdentifier;
    oauthBase = new OAuthBase();

    consumerKey = "YOUR_CONSUMER_KEY";
    consumerSecret = "YOUR_CONSUMER_SECRET";
   }

  /// <summary>
  /// Generates the authorization header.
  /// </summary>
  /// <returns>The authorization header.</returns>
  /// <param name="urlString">URL string.</param>
  /// <param name="method">HTTP Method, ie GET or POST.</param>
  private static string GenerateAuthorizationHeader(string urlString, string method) {

    string normalizedUrl;
    string normalizedRequestParameters;

    // A fresh nonce and timestamp are made per call, and both must go into the header unchanged so
    // the server can rebuild the same signature.
    string nonce = oauthBase.GenerateNonce();
    string timeStamp = oauthBase.GenerateTimeStamp();
    // The whole URL, query string included, is signed with null token and token secret, so only
    // the consumer credentials sign the request; the normalized outputs are not used.
    string signature = oauthBase.GenerateSignature(new Uri(urlString), consumerKey, consumerSecret, null, null, method, timeStamp, nonce, out normalizedUrl, out normalizedRequestParameters);

    // Header values are quoted and comma separated; the signature is URL-encoded because its
    // base64 text can contain plus, slash and equals signs.
    string authorization = "OAuth " +
      "oauth_consumer_key=\"" + consumerKey + "\"," +
      "oauth_version=\"1.0\"," +
      "oauth_signature_method=\"HMAC-SHA1\"," +
      "oauth_timestamp=\"" + timeStamp + "\"," +
      "oauth_nonce=\"" + nonce + "\"," +
      "oauth_signature=\"" + oauthBase.UrlEncode(signature) + "\"";
    
    return authorization;
  }

  /// <summary>
  /// Gets the velvetor data.
  /// </summary>
  /// <returns>The velvetor data.</returns>
  /// <param name="velvetorId">Velvetor identifier.</param>
  public static Request GetVelvetorData(string velvetorId) {

    //create url
    string url = apiBaseUrl + "/velvetor/" + velvetorId + "?deviceid=" + deviceId;

    Request request = new Request ("GET", url);
    // The header is signed over the same url string that is sent, so changing the URL after this
    // line would make the signature not match.
    request.SetHeader ("Authorization", GenerateAuthorizationHeader(url, "GET"));

    request.Send();

    return request;
  }

  /// <summary>
  /// Gets the velvetor attributes.
  /// </summary>
  /// <returns>The velvetor attributes.</returns>
  /// <param name="velvetorId">Velvetor identifier.</param>
  public static Request GetVelvetorAttributes(string velvetorId, List<string> attributeList) {
    
    //create url
    StringBuilder url = new StringBuilder(apiBaseUrl + "/velvetor/" + velvetorId + "/attributes?deviceid=" + deviceId);
    
    // Each name adds one repeated attribute parameter, e.g. ["color","size"] gives
    // ...&attribute=color&attribute=size; an empty list sends only deviceid.
    foreach (string a in attributeList) {
      url.Append ("&attribute=" + a);
    }

    Request request = new Request ("GET", url.ToString());
    request.SetHeader ("Authorization", GenerateAuthorizationHeader(url.ToString(), "GET"));

    request.Send();

    return request;
  }

  /// <summary>
  /// Updates the velvetor data.
  /// </summary>
  /// <param name="velvetorId">Velvetor identifier.</param>
  /// <param name="velvetorData">Velvetor data.</param>
  public static Request UpdateVelvetorData(string velvetorId, Dictionary<string, string> velvetorData) {
    
    //create url
    string url = apiBaseUrl + "/velvetor/" + velvetorId + "/attributes?deviceid=" + deviceId;
    
    // Each entry becomes a {value, name} object, so {"color":"red"} is posted as
    // [{"value":"red","name":"color"}].
    List<Dictionary<string, string>> jsonData = new List<Dictionary<string, string>>();

    foreach (KeyValuePair<string, string> kvp in velvetorData) {
      Dictionary<string, string> d = new Dictionary<string, string>();
      d.Add ("value", kvp.Value);
      d.Add ("name", kvp.Key);

      jsonData.Add (d);
    }

    Request request = new Request ("POST", url);
    request.SetHeader ("Content-Type", "application/json");
    request.SetHeader ("Authorization", GenerateAuthorizationHeader(url, "POST"));

    // The body is set after signing because only the URL and method go into the signature, not the
    // JSON body.
    request.bytes = Encoding.UTF8.GetBytes (MiniJSON.Json.Serialize (jsonData));

    request.Send ();

    return request;
  }

  /// <summary>
  /// Starts a velvetor session.
  /// </summary>
  /// <param name="velvetorId">Velvetor identifier.</param>
  public static Request StartSessionVelvetor(string velvetorId) {

    //create url
    string url = apiBaseUrl + "/velvetor/" + velvetorId + "/session?deviceid=" + deviceId;

    Request request = new Request ("POST", url);
    request.SetHeader ("Content-Type", "application/json");
    request.SetHeader ("Authorization", GenerateAuthorizationHeader(url, "POST"));

    request.Send ();

    return request;
  }

  /// <summary>
  /// Reads modelsnapshot, its model and the model's company, plus the toyxattributes array, from a
  /// JSON object; a missing key throws KeyNotFoundException and a value of another type throws
  /// InvalidCastException.
  /// </summary>
  public static VelvetorData ProcessVelvetorData(string data) {

    VelvetorData d = new VelvetorData ();
    var obj = (Dictionary<string, object>)MiniJSON.Json.Deserialize (data);

    // get model snapshot
    var modelSnapshot = (Dictionary<string, object>)obj ["modelsnapshot"];
    var model = (Dictionary<string, object>)modelSnapshot ["model"];
    var company = (Dictionary<string, object>)model ["company"];

    // save velvetor attributes
    var attributes = (List<object>)obj ["toyxattributes"];

    d.environment = (string)modelSnapshot ["environment"];
    // Numbers are cast to long because MiniJSON parses whole numbers as long.
    d.time = (long)modelSnapshot ["time"];
    d.creationTime = (long)model ["creationtime"];
    d.description = (string)model ["description"];
    d.id = (long)model ["id"];
    d.name = (string)model ["name"];

    d.companyName = (string)company ["name"];
    d.companyDescription = (string)company ["description"];

    foreach (object o in attributes)
    {
      var attribute = (Dictionary<string, object>)o;

      // Add throws if two attributes share a name, so a duplicate name aborts the whole parse.
      d.attributes.Add((string)attribute["name"],(string)attribute["value"]);
    }
      
    return d;
  }

  public static Dictionary<string, string> ProcessVelvetorAttributes(string data) {

    // Expects a top-level JSON array of name/value objects; for example
    // [{"name":"color","value":"red"}] gives {color: red}.
    var obj = (List<object>)MiniJSON.Json.Deserialize (data);
    Dictionary<string, string> d = new Dictionary<string, string> ();

    foreach (object o in obj)
    {
      var attribute = (Dictionary<string, object>)o;

      d.Add((string)attribute["name"],(string)attribute["value"]);
    }

    return d;
  }

  /// <summary>
  /// Processes the error.
  /// </summary>
  /// <returns>The error.</returns>
  /// <param name="data">Data.</param>
  public static KeyValuePair<string, string> ProcessError(string data) {
    var obj = (Dictionary<string, object>)MiniJSON.Json.Deserialize (data);

    // Both code and message must be JSON strings; a numeric code would fail the cast.
    return new KeyValuePair<string, string> ((string)obj["code"], (string)obj["message"]);
  }
}
