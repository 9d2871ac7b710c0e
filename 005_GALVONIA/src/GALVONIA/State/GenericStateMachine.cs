using System;

namespace GALVONIA.State.GenericStateMachine
{
    /// <summary>
    /// A state of a state machine: entered and left by its context.
    /// </summary>
    public interface IState
    {
        GenericStateContext Context { get; set; }
        void Enter();
        void Leave();
    }

    public abstract class GenericState : IState
    {
        protected GenericState()
        {
        }

        /// <summary>
        /// Raised when the state is entered.
        /// </summary>
        public event EventHandler Load;

        /// <summary>
        /// Raised when the state is left.
        /// </summary>
        public event EventHandler Unload;

        public GenericStateContext Context { get; set; }

        public virtual void Enter()
        {
            if (Load != null)
                Load(this, EventArgs.Empty);
        }

        public virtual void Leave()
        {
            if (Unload != null)
                Unload(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Holds the current state and moves from state to state.
    /// </summary>
    public abstract class GenericStateContext
    {
        protected IState _curState;

        public object Tag { get; set; }

        public IState CurrentState
        {
            get { return _curState; }
        }

        public virtual void ExecuteTransition(IState newState)
        {
            IState oldState = _curState;
            if (oldState != null)
            {
                oldState.Leave();
                OnStateLeft(oldState, newState);
            }
            _curState = newState;
            newState.Context = this;
            newState.Enter();
        }

        protected virtual void OnStateLeft(IState oldState, IState nextState)
        {
        }
    }
}
