namespace Garverio.Mobile.ClientApp
{
    public enum InputDialogUserAction
    {
        Confirm = 0,
        Cancel,
        ida_Accepted = Confirm
    }

    public enum LoginDialogResult
    {
        OK = 0,
        NO,
        ldOk = OK
    }

    public enum UserAction
    {
        None = 0,
        OK,
        Cancel,
        uaOK = OK,
        UserOk = OK
    }

    public enum RequestsFileType
    {
        Request = 0,
        Locked,
        Info,
        Message = Info
    }

    // Same order as the actions combo box of RequestsManagerForm
    public enum RequestsFormManagerUserAction
    {
        ResendLocked = 0,
        DeleteLocked,
        DeleteAll,
        DeleteSelected,
        SendSelectedAsMessage,
        Cancel
    }

    public enum InputDialogMode
    {
        idmString = 0,
        idmDouble,
        idmInteger
    }

    public enum PlatesSearchFormMode
    {
        Default = 0,
        Barcodes,
        Variations
    }

    public enum SelectPriceListFormUserAction
    {
        Confirmed = 0,
        Canceled
    }

    public enum MyMobileCardInputDialogUserActions
    {
        Confirm = 0,
        Cancel
    }
}
