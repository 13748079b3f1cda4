/*
 * Builds outgoing analytics requests as UTF-8 JSON bytes. The base class gives every request an
 * identifier, an app id and a debug flag, and Serialize wraps the body from GetBody in an object
 * keyed by the request name, which is read from the runtime type's attribute. AddConsumablesResult
 * pairs a fixed id with a count that can change.
 */
using System;
using System.Text;
using Elravan.Auth;
using JsonFx.Json;

namespace Evtedor.Mellano
{
	public class AddConsumablesResult
	{
		public AddConsumablesResult(string id, int count)
		{
			Count = count;
			Id = id;
		}

		public string Id { get; private set; }
		public int Count { get; set; }
	}

	public class BaseMellanoRequest
	{
		public BaseMellanoRequest()
		{
			AppId = "aoh";
			Debug = true;
			// Each instance gets a fresh GUID, so two requests with identical bodies still carry
			// different ids.
			RequestId = Guid.NewGuid().ToString();
		}

		[JsonName("request_id")]
		public string RequestId { get; private set; }

		[JsonName("app_id")]
		public string AppId { get; private set; }

		[JsonName("debug")]
		public bool Debug { get; private set; }

		/// <summary>
		/// Output has the shape {"name": body} with line breaks. The key comes from GetType(), so
		/// each subclass gets its own key without overriding this method.
		/// </summary>
		public byte[] Serialize()
		{
			var rawBody = GetBody();

			var strBuilder = new StringBuilder();
			strBuilder.AppendLine("{");
			strBuilder.Append("\"");
			strBuilder.Append(MellanoRequestClassAttribute.GetRequestName(GetType()));
			strBuilder.Append("\":");
			strBuilder.AppendLine(rawBody);
			strBuilder.AppendLine("}");
			
			return Encoding.UTF8.GetBytes(strBuilder.ToString());
		}

		/// <summary>
		/// Subclasses can override this to emit a custom body. The default serializes this object
		/// using the JsonName keys.
		/// </summary>
		protected virtual string GetBody()
		{
			return JsonWriter.Serialize(this);
		}
	}
}
