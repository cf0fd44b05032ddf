/*
 * Internal class holding no state, with only a parameterless constructor.
 */
namespace Renlabex.Reports.Output.Labels
{
	internal class LabelItemImage
	{
		public LabelItemImage()
		{
		}
	}
}
