// Stand-in for UnityEngine.Playables (Timeline's PlayableDirector): a component that keeps its values.
namespace UnityEngine.Playables
{
    public class PlayableDirector : Behaviour { }
}
