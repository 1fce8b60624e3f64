namespace HTTP
{
	/// <summary>
	/// The status and body text of a Request's answer.
	/// </summary>
	public class Response
	{
		public int status;
		public string Text;

		public Response(int status, string text)
		{
			this.status = status;
			Text = text;
		}
	}
}
