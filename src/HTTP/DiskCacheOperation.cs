/*
 * Holds a Request together with flags marking completion and whether it came from cache.
 */
namespace HTTP
{
	public class DiskCacheOperation
	{
		public bool isDone;
		public bool fromCache;
		public Request request;
	}
}
