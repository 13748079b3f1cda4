using System.Collections.Generic;
using System.Linq;
using JsonFx.Json;

namespace Evtedor.Mellano {
	/// <summary>
	/// Sent to fetch the tracking id; social ids stay null when that platform is not logged in.
	/// </summary>
	[MellanoRequestClass("get_distinct_id")]
	public class DistinctRequest : BaseMellanoRequest {

		[JsonName("app_user_id")]
		public string AppUserId { get; set; }
		
		[JsonName("fb_scoped_id")]
		public string FbScopedId { get; set; }
		
		[JsonName("gc_id")]
		public string GcId { get; set; }
		
		[JsonName("gp_id")]
		public string GpId { get; set; }

		/// <summary>
		/// Serializes, then removes keys whose value is null, so ids that are not set are left out
		/// of the body.
		/// </summary>
		protected override string GetBody() {
			var str = JsonWriter.Serialize(this);
			var tempArray = JsonReader.Deserialize<Dictionary<string, object>>(str);
			var keyList = tempArray.Keys.Where(s => {
				return tempArray[s] == null;
			}).ToList();
			keyList.ForEach(s => tempArray.Remove(s));
			return JsonWriter.Serialize(tempArray);
		}
	}
	
}
