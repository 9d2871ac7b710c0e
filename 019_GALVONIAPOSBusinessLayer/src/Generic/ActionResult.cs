/*
 * Extends ActionResult with a typed Data payload returned alongside the state. Constructors mirror
 * the base ones, with data first. Passing only data means OK, and passing only a state leaves Data
 * at the type's default, such as 0 for decimal or null for a reference type.
 */
namespace GALVONIA.POS.BusinessLayer.Generic
{
  public class ActionResult<RETURN_DATA_TYPE> : ActionResult
  {
    private RETURN_DATA_TYPE _data;

    public ActionResult(ActionState state) : base(state)
    {
    }

    public ActionResult(RETURN_DATA_TYPE data, ActionState state) : base(state)
    {
      _data = data;
    }

    public ActionResult(RETURN_DATA_TYPE data, ActionState state, string errorMessage) : base(state, errorMessage)
    {
      _data = data;
    }

    public ActionResult(RETURN_DATA_TYPE data, ActionState state, string errorMessage, string errorCaption) : base(state, errorMessage, errorCaption)
    {
      _data = data;
    }

    public ActionResult(RETURN_DATA_TYPE data, ActionState state, string errorMessage, string errorCaption, object errorData) : 
      base(state, errorMessage, errorCaption, errorData)
    {
      _data = data;
    }

    public ActionResult(RETURN_DATA_TYPE data) : base(ActionState.OK)
    {
      _data = data;
    }

    public RETURN_DATA_TYPE Data
    {
      get
      {
        return _data;
      }
      set
      {
        _data = value;
      }
    }
  }
}
