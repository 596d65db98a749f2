/*
 * Checks that Execute runs both actions and moves the real mouse pointer: the first action's 40,50
 * plus the second's 5,6 give the asserted position 45,56, and Execute returns 0.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace MagicKeypad01.Tests
{
    public class ActionTests
    {
        [Fact]
        public void SequenceMovesTheMousePointer()
        {
            Sequence seq = new Sequence();
            seq.AddAction();
            seq.SetActionString(0, "abs|9|0|40|50|0|0|_|_|_");
            seq.AddAction();
            seq.SetActionString(1, "rel|9|1|5|6|0|0|_|_|_");
            string str = "";
            Assert.Equal(0, seq.Execute(ref str));
            Assert.Equal(new Point(45, 56), Cursor.Position);
        }
    }
}
