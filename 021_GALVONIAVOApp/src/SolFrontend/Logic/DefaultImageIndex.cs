namespace GALVONIA.VO.App.SolFrontend.Logic
{
    /// <summary>
    /// Images of the resources (images/N.png) that the lists show by default.
    /// </summary>
    public enum DefaultImageIndex
    {
        None = 0,
        TableOccupied = 1,
        RadioSelected = 2
    }
}
