/*
 * Fetches a YouTube search results page for a keyword and page number, parses its HTML into XML
 * with SgmlReader, and extracts a total result count plus one item per matched result entry. run
 * builds the URL, loads the document, reads the count, maps each result node to a
 * YoutubeSearchListItem, and returns both in a YoutubeScraperResult. The base address comes from
 * the YOUTUBE_URL environment variable when it is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Xml.Linq;
using System.Xml.XPath;
using Sgml;

namespace YoutubeScraper
{
	public class YoutubeScraper
	{
		public YoutubeScraperResult run(string keyword, int page)
		{
			var ret = new YoutubeScraperResult();
			var keywordEncoded = HttpUtility.UrlEncode(keyword);
			// The keyword was URL-encoded first so spaces and reserved characters survive in the
			// query string.
			var url = string.Format((Environment.GetEnvironmentVariable("YOUTUBE_URL") ?? "https://www.youtube.com") + "/results?filters=video&search_query={0}&page={1}",
				keywordEncoded, page);
			using(var r = new SgmlReader())
			{
				r.Href = url;
				var xdoc = XDocument.Load(r);
				// The concat and normalize-space pattern matches one whole class token, so it
				// finds "num-results" inside a multi-class attribute but not a longer name that
				// merely contains it.
				var xTotal = xdoc.Root.XPathSelectElement("//p[contains(concat(' ', normalize-space(@class), ' '), ' num-results ')]/strong[last()]");
				// Commas are stripped before parsing, so "1,234" becomes 1234. A missing element
				// gives 0, while non-numeric text makes int.Parse throw.
				var total = xTotal != null ? int.Parse(xTotal.Value.Replace(",", string.Empty)) : 0;
				var items = xdoc.Root.XPathSelectElements("//div[@id='results']//ol[contains(concat(' ', normalize-space(@class), ' '), ' item-section ')]/li/div");
				// Building the List runs the selector once here, rather than each time the
				// sequence is enumerated.
				var itemList = new List<YoutubeSearchListItem>(
					items.Select((item, index) => {
						var retItem = new YoutubeSearchListItem();
						// Rank counts 20 items per page, so page 2 at index 0 gives rank 21.
						retItem.rank = (page - 1) * 20 + index + 1;
						var xAttrId = item.Attribute("data-context-item-id");
						retItem.id = xAttrId != null ? xAttrId.Value : string.Empty;
						var xTitle = item.XPathSelectElement(".//h3[contains(concat(' ', normalize-space(@class), ' '), ' yt-lockup-title ')]");
						retItem.title = xTitle != null ? xTitle.Value : string.Empty;
						var xDescription = item.XPathSelectElement(".//div[contains(concat(' ', normalize-space(@class), ' '), ' yt-lockup-description ')]");
						retItem.description = xDescription != null ? xDescription.Value : string.Empty;
						var xUser = item.XPathSelectElement(".//ul[contains(concat(' ', normalize-space(@class), ' '), ' yt-lockup-meta-info ')]/li[1]//a");
						// userId holds the link's raw href value, and user is never set here.
						retItem.userId = xUser != null ? xUser.Attribute("href").Value : string.Empty;
						var xUploadDate = item.XPathSelectElement(".//ul[contains(concat(' ', normalize-space(@class), ' '), ' yt-lockup-meta-info ')]/li[2]");
						retItem.uploadDate = xUploadDate != null ? xUploadDate.Value : string.Empty;
						var xViewCount = item.XPathSelectElement(".//ul[contains(concat(' ', normalize-space(@class), ' '), ' yt-lockup-meta-info ')]/li[3]");
						// Only digits are kept, so "1,234 views" gives 1234. Text with no digits,
						// or a value too large for int, gives 0.
						retItem.viewCount = xViewCount != null && int.TryParse(new string(xViewCount.Value.Where(char.IsDigit).ToArray()), out var viewCount) ? viewCount : 0;
						return retItem;
					})
				);
				ret.total = total;
				ret.itemList = itemList;
			}
			return ret;
		}
	}
	
	public class YoutubeScraperResult
	{
		public int total{ get; set; }
		public List<YoutubeSearchListItem> itemList{ get; set; }
	}
	
	public class YoutubeSearchListItem
	{
		public int rank{ get; set; }
		public string id{ get; set;}
		public string title{ get; set;}
		public string description{ get; set;}
		public string user{ get; set;}
		public string userId{ get; set;}
		public string uploadDate{ get; set;}
		public int viewCount{ get; set; }

		/// <summary>
		/// The user property prints empty here because run never sets it.
		/// </summary>
		public override string ToString()
		{
			return string.Format("rank: {0}  id: {1}  title: {2}  description: {3}  user: {4}  userId: {5}  uploadDate: {6}  viewCount: {7}", 
				rank, id, title, description, user, userId, uploadDate, viewCount);

		}
	}

}
