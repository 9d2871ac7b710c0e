namespace GALVONIA.WelraNor.Hermes.Forms
{
	public enum ExpandCollapseMode
	{
		HANDLE_CHILDREN,
		IGNORE_CHILDREN
	}
}
