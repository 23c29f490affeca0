/*
 * Empty class with only a parameterless constructor and no state.
 */
using System.Windows.Forms;

namespace Cyretix.DatabaseQuery
{
    class UserInput
    {
        public UserInput()
        {
        }
    }
}
