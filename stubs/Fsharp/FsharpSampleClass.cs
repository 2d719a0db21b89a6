// Stand-in for the maker's F# sample library, which the scripts do not include: SkillManager
// creates one and calls nothing on it.
namespace FsharpUnityLibrary
{
	public class FsharpSampleClass { }
}
