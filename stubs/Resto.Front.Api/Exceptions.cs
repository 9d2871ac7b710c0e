// Stand-in for the POS front host's plug-in API: the exceptions of Resto.Front.Api.Exceptions that the
// host throws to plug-ins.
using System;
using Resto.Front.Api.Data.Security;

namespace Resto.Front.Api.Exceptions
{
	public class FrontApiException : Exception
	{
		public FrontApiException(string message) : base(message)
		{
		}
	}

	public class AuthenticationException : FrontApiException
	{
		public AuthenticationException(string message) : base(message) { }
	}

	public class EntityNotFoundException : FrontApiException
	{
		public EntityNotFoundException(string message) : base(message) { }
	}

	public class EntityModifiedException : FrontApiException
	{
		public EntityModifiedException(string message) : base(message) { }
	}

	public class CannotCreateEntityException : FrontApiException
	{
		public CannotCreateEntityException(string message) : base(message) { }
	}

	public class ConstraintViolationException : FrontApiException
	{
		public ConstraintViolationException(string message) : base(message) { }
	}

	/// <summary>The entity is being edited on another terminal.</summary>
	public class EntityAlreadyInUseException : FrontApiException
	{
		public EntityAlreadyInUseException(string message, string lockedTerminalName, IUser lockedUser) : base(message)
		{
			LockedTerminalName = lockedTerminalName;
			LockedUser = lockedUser;
		}

		public string LockedTerminalName { get; private set; }
		public IUser LockedUser { get; private set; }
	}

	public class EntityStubUsingException : FrontApiException
	{
		public EntityStubUsingException(string message) : base(message) { }
	}

	public class EntityUsingException : FrontApiException
	{
		public EntityUsingException(string message) : base(message) { }
	}

	public class PaymentTypeConfigurationException : FrontApiException
	{
		public PaymentTypeConfigurationException(string message) : base(message) { }
	}

	public class PermissionDeniedException : FrontApiException
	{
		public PermissionDeniedException(string message) : base(message) { }
	}

	public class UserSessionInvalidException : FrontApiException
	{
		public UserSessionInvalidException(string message) : base(message) { }
	}

	public class PaymentActionFailedException : FrontApiException
	{
		public PaymentActionFailedException(string message) : base(message) { }
	}
}
