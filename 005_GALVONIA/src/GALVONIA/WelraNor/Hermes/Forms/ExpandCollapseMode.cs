/*
 * Two modes, 0 and 1; Expanded and Recursive are aliases sharing those values.
 */
namespace GALVONIA.WelraNor.Hermes.Forms
{
	public enum ExpandCollapseMode
	{
		HANDLE_CHILDREN,
		IGNORE_CHILDREN
		, Expanded = IGNORE_CHILDREN,
		Recursive = HANDLE_CHILDREN
	}
}
