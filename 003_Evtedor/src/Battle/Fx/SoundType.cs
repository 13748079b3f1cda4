namespace Evtedor.Battle.Fx
{
	/// <summary>
	/// When an effect plays a sound: as it starts, or when its start delay has passed.
	/// </summary>
	public enum SoundType
	{
		Start,
		StartAfferDelay
	}
}
