/*
 * Three option sets for bloom: lens flare style, tweak level and HDR bloom mode.
 */
using UnityEngine;
namespace UnityStandardAssets.ImageEffects
{
	public enum LensflareStyle34
	{
		Ghosting = 0,
		Anamorphic = 1,
		Combined = 2,
	}
	
	public enum TweakMode34
	{
		Basic = 0,
		Complex = 1,
	}
	
	public enum HDRBloomMode
	{
		Auto = 0,
		On = 1,
		Off = 2,
	}
}
