/*
 * Lists three color modes plus a fourth member named ERROR.
 */
namespace EldeRex
{
	public enum ColorScheme
	{
		BlackAndWhite,
		Grayscale,
		FullColor,
		ERROR
	}
	
}
