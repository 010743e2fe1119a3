// Stand-in for TextMeshPro (TMPro): the font asset type that src/TMPro refers to.
namespace TMPro
{
    public class TMP_FontAsset
    {
    }
}
