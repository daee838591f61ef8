/*
 * Callbacks for key press, key down and key up, each given the key and an optional character.
 */
using Microsoft.Xna.Framework.Input;

namespace GameEngine.Input
{
    public interface iKeyboardHooks
    {
        void KeyPress(Keys Key, char? AsciiValue);
        void KeyDown(Keys Key, char? AsciiValue);
        void KeyUp(Keys Key, char? AsciiValue);
    }
}
