/// <summary>
/// Acting characters' move order; a negative priority deals no physics damage.
/// </summary>
public static class Model
{
    public class ActorMove
    {
        public static ActorMove currentActorOrThis { get; set; } = new ActorMove();

        public int priority;
    }
}
