/*
 * Carries the outcome of a business action: an OK or FAILED state plus an optional error message,
 * caption and error data of any type. Every constructor calls Init, so omitted text becomes an
 * empty string and omitted data becomes null. A shared OK instance covers the plain success case.
 */
namespace GALVONIA.POS.BusinessLayer
{
  public class ActionResult
  {
    ActionResult.ActionState _state;
    private string _errorMessage;
    private string _errorCaption;
    private object _errorData;

    public ActionResult(ActionResult.ActionState state)
    {
      Init(state, "", "", null);
    }

    public ActionResult(ActionResult.ActionState state, string errorMessage)
    {
      Init(state, errorMessage, "", null);
    }

    public ActionResult(ActionResult.ActionState state, string errorMessage, string errorCaption)
    {
      Init(state, errorMessage, errorCaption, null);
    }

    public ActionResult(ActionResult.ActionState state, string errorMessage, string errorCaption, object errorData)
    {
      Init(state, errorMessage, errorCaption, errorData);
    }

    private void Init(ActionResult.ActionState state, string errorMessage, string errorCaption, object errorData)
    {
      _state = state;
      _errorCaption = errorCaption;
      _errorMessage = errorMessage;
      _errorData = errorData;
    }

    /// <summary>
    /// This is one shared instance with public setters, so assigning State or an error field on it
    /// changes what every holder of ActionResult.OK sees.
    /// </summary>
    public static ActionResult OK = new ActionResult(ActionResult.ActionState.OK);

    /// <summary>
    /// There are only two underlying values, and every alias equals OK or FAILED. So Cancel, Error
    /// and NotOK all compare equal to FAILED in checks such as State != ActionState.OK.
    /// </summary>
    public enum ActionState
    {
      OK,
      FAILED,
      Ok = OK, SUCCESSFUL = OK, Success = OK,
      Failed = FAILED, Fail = FAILED, Error = FAILED, ERROR = FAILED, NotOK = FAILED, Cancel = FAILED
    }

    public ActionResult.ActionState State
    {
      get
      {
        return _state;
      }
      set
      {
        _state = value;
      }
    }

    public string ErrorMessage
    {
      get
      {
        return _errorMessage;
      }
      set
      {
        _errorMessage = value;
      }
    }

    public string ErrorCaption
    {
      get
      {
        return _errorCaption;
      }
      set
      {
        _errorCaption = value;
      }
    }

    public object ErrorData
    {
      get
      {
        return _errorData;
      }
      set
      {
        _errorData = value;
      }
    }
  }
}
