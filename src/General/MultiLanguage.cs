using System.Resources;

namespace General
{
	/// <summary>
	/// Gives the pages the resource manager of the program's strings (Language.resx).
	/// </summary>
	public class MultiLanguage
	{
		public static void GetResource(ref ResourceManager resourceManager)
		{
			resourceManager = new ResourceManager("General.Language", typeof(MultiLanguage).Assembly);
		}
	}
}
