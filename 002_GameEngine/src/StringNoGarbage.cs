using System.Linq;

namespace GameEngine
{
    //Can't inherit from string because its sealed
    class StringNoGarbage
    {
        /// <summary>
        /// A fixed 25-character buffer, allocated once per instance.
        /// </summary>
        char []mString = new char[25];
        int mLength;


        public bool Equals(StringNoGarbage obj)
        {
            return false;
        }

    }
}
