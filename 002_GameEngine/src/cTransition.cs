/*
 * Base class for screen transitions. Initilize sets the direction to outgoing and clears Done.
 * Subclasses drive the animation in Update and Draw, switching forms and setting Done when
 * finished.
 */
using Microsoft.Xna.Framework;

namespace GameEngine
{
	public class cTransition
	{
        public enum TRANSITION_DIRECTION
        {
            tdTransitionOut = 1,
            tdTransitionIn = 2
        }

        public bool Done { get; set; }
        protected TRANSITION_DIRECTION Direction { get; set; }
        public cForm TransitionToForm { get; set; }
        public cForm TransitionFromForm { get; set; }

        public virtual void Initilize()
		{
			Direction = TRANSITION_DIRECTION.tdTransitionOut;
			Done = false;
		}
		public virtual void Update(GameTime gameTime)
		{
		}

		public virtual void Draw(GameTime gameTime)
		{
		}
	}
}
