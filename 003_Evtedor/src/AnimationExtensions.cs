/*
 * Lets an Animation be driven by clip position: GetClipByIndex walks the states in enumeration
 * order to find the one at an index, and that state's name feeds Play and IsPlaying.
 */
using UnityEngine;

public static class  AnimationExtensions 
{
	public static AnimationState GetClipByIndex(this Animation animation, int index)
	{
		int i = 0;
		foreach ( AnimationState state in animation ) 
		{
			if(i == index)
			{
				return state;
			}
			i++;
		}
		return null;
	}

	public static void PlayClipByIndex(this Animation animation,int index)
	{
		// Precondition: index must be below the number of states, otherwise no state is found to
		// take a name from.
		animation.Play(GetClipByIndex(animation,index).name);
	}

	public static void PlayClipByIndex(this Animation animation,int index, PlayMode mode)
	{
		animation.Play(GetClipByIndex(animation,index).name, mode);
	}

	public static bool IsPlayingByIndex(this Animation animation,int index)
	{
		return animation.IsPlaying(GetClipByIndex(animation,index).name);
	}
}
