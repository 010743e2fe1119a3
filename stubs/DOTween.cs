// Stand-in for the DOTween tweening library (DG.Tweening): imported, nothing of it called.
namespace DG.Tweening
{
}
