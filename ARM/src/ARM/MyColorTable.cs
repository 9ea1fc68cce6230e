/*
 * Supplies a ProfessionalColorTable whose overrides give tool strips, tool strip panels, content
 * panels and menu strips fixed named gradient colors, while every color not overridden here comes
 * from the base table.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ARM
{
  public class MyColorTable : ProfessionalColorTable
  {

	/// <summary>
	/// Tool strips get a three-stop gradient; the panels and menu strips below set only a begin and
	/// an end color.
	/// </summary>
	public override Color ToolStripGradientBegin   { get { return Color.BlueViolet; } }
	public override Color ToolStripGradientMiddle  { get { return Color.CadetBlue; } }
	public override Color ToolStripGradientEnd     { get { return Color.CornflowerBlue; } }
	public override Color ToolStripPanelGradientBegin   { get { return Color.BlueViolet; } }
	public override Color ToolStripPanelGradientEnd     { get { return Color.CadetBlue; } }
	public override Color ToolStripContentPanelGradientBegin   { get { return Color.BlueViolet; } }
	public override Color ToolStripContentPanelGradientEnd     { get { return Color.CadetBlue; } }
	public override Color MenuStripGradientBegin   { get { return Color.LightSkyBlue; } }
	public override Color MenuStripGradientEnd     { get { return Color.CadetBlue; } }

  }
}
