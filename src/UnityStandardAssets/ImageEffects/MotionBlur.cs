/*
 * Names the lens flare styles and the basic or complex tweak modes for an image effect.
 */
namespace UnityStandardAssets.ImageEffects
{	
	public enum LensflareStyle34 				{
		Ghosting = 0,
		Anamorphic = 1,
		Combined = 2,
	}
	
	public enum TweakMode34 				{
		Basic = 0,
		Complex = 1,
	}
}
