/*
 * Fields describing a Giphy upload: local path, source URLs, tags and hidden flag.
 */
namespace EasyMobile
{
	public struct GiphyUploadParams
	{
		public string localImagePath;
		public string sourceImageUrl;
		public string tags;
		public string sourcePostUrl;
		public bool isHidden;
	}
}
