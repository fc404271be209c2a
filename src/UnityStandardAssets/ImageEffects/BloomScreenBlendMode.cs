/*
 * How bloom is combined with the image: screen blend or additive.
 */
using UnityEngine;
namespace UnityStandardAssets.ImageEffects
{
	public enum BloomScreenBlendMode
	{
		Screen = 0,
		Add = 1,
	}
}
