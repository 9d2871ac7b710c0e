/*
 * Exposes only a widget's containing parent, read-only.
 */
namespace GALVONIA.WelraNor.Hermes.Forms
{
	public interface IWidget
	{
		IWidgetContainer Parent
		{
			get;
		}
	}
}
