/*
 * Supplies a tool-strip colour table whose gradient begin, middle and end colours come from the
 * constructor; the field initialisers are always replaced because the only constructor assigns all
 * three, and every other colour comes from ProfessionalColorTable.
 */
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Cyretix.DatabaseQuery
{
  [ComVisible(false)]
  public class MyProfessionalColorTable : ProfessionalColorTable
  {
    private Color _gradientBegin = Color.Black;
    private Color _gradientMiddle = Color.Red;
    private Color _gradientEnd = Color.Wheat;

    public MyProfessionalColorTable(Color gradientBegin, Color gradientMiddle, Color gradientEnd)
    {
      _gradientBegin = gradientBegin;
      _gradientMiddle = gradientMiddle;
      _gradientEnd = gradientEnd;
    }

    public override Color ToolStripGradientBegin
    {
        get { return _gradientBegin; }
    }

    public override Color ToolStripGradientMiddle
    {
        get { return _gradientMiddle; }
    }

    public override Color ToolStripGradientEnd
    {
        get { return _gradientEnd; }
    }
  }
}
