// Stand-in for DOTween (DG.Tweening): the scripts name it in a using directive and call nothing of it.
namespace DG.Tweening
{
}
