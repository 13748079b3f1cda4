/*
 * Packs a clan emblem's four indices, front image, front color, back image and back color, into
 * one int, one byte each from the highest byte down. The int constructor splits a packed value and
 * ToInt rebuilds it; ConvertForRequest sends that int as a decimal string. Equality compares all
 * four bytes.
 */
using JsonFx.Json;

namespace Evtedor.Clans
{
	/// <summary>
	/// Each index have 1 byte with format "XXXXXXXX"
	/// XX - Front image index
	/// XX - Front color index
	/// XX - Back image index
	/// XX - Back color index
	/// </summary>
	public struct ClanLogo
	{
		private readonly byte _frontIndex;
		private readonly byte _frontColorIndex;
		private readonly byte _backIndex;
		private readonly byte _backColorIndex;

		public ClanLogo(int logo)
		{
			// Example: 0x01020304 gives front 1, front color 2, back 3, back color 4.
			_frontIndex = (byte)((logo >> 24) & 0xFF);
			_frontColorIndex = (byte)((logo >> 16) & 0xFF);
			_backIndex = (byte)((logo >> 8) & 0xFF);
			_backColorIndex = (byte)(logo & 0xFF);
		}

		public ClanLogo(byte front, byte frontColor, byte back, byte backColor)
		{
			_frontIndex = front;
			_frontColorIndex = frontColor;
			_backIndex = back;
			_backColorIndex = backColor;
		}

		/// <summary>
		/// JsonIgnore keeps JsonFx from writing the four index properties when the struct is
		/// serialized.
		/// </summary>
		[JsonIgnore]
		public byte FrontIndex
		{
			get { return _frontIndex; }
		}

		[JsonIgnore]
		public byte FrontColorIndex
		{
			get { return _frontColorIndex; }
		}

		[JsonIgnore]
		public byte BackIndex
		{
			get { return _backIndex; }
		}

		[JsonIgnore]
		public byte BackColorIndex
		{
			get { return _backColorIndex; }
		}

		public int ToInt()
		{
			// A front index of 128 or more sets the sign bit, so the packed value and its request
			// string are negative; the int constructor still splits that value back into the same
			// four bytes.
			return FrontIndex << 24 | FrontColorIndex << 16 | BackIndex << 8 | BackColorIndex;
		}

		public string ConvertForRequest()
		{
			return ToInt().ToString();
		}

		public override string ToString()
		{
			return string.Format("Front: {0}, FColor: {1}, Back: {2}, BColor: {3}",
				FrontIndex, FrontColorIndex, BackIndex, BackColorIndex);
		}

		public override bool Equals(object obj)
		{
			return obj is ClanLogo && this == (ClanLogo)obj;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public static bool operator ==(ClanLogo logo1, ClanLogo logo2)
		{
			return logo1.FrontIndex == logo2.FrontIndex
				&& logo1.FrontColorIndex == logo2.FrontColorIndex
				&& logo1.BackIndex == logo2.BackIndex
				&& logo1.BackColorIndex == logo2.BackColorIndex;
		}

		public static bool operator !=(ClanLogo logo1, ClanLogo logo2)
		{
			return !(logo1 == logo2);
		}
	}
}
