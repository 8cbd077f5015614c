/*
 * Builds an IdentificationReq from user data, given either as a finished object or through a
 * callback that configures a new IdentificationUserDataObjectBuilder. The callback form builds at
 * once, so missing user fields throw RaReqBadDataEx from SetUserData, not from Build.
 */
using System;
using RAConnection.Exceptions;

namespace RAConnection.IdP.Identification
{
    /// <summary>
    /// Represents a builder for the <see cref="IdentificationReq"/> structure.
    /// </summary>
    public class IdentificationReqBuilder
    {
        private IdentificationUserDataObject _userData;

        public IdentificationReqBuilder SetUserData(IdentificationUserDataObject userData)
        {
            _userData = userData;
            return this;
        }

        public IdentificationReqBuilder SetUserData(Action<IdentificationUserDataObjectBuilder> userDataBuilder)
        {
            var builder = new IdentificationUserDataObjectBuilder();
            userDataBuilder(builder);
            _userData = builder.Build();
            return this;
        }

        public IdentificationReq Build()
        {
            // Only missing user data is rejected here; an object passed in directly is not checked
            // again.
            if (_userData == null)
                throw new RaReqBadDataEx("UserData is required.");

            return new IdentificationReq(_userData);
        }
    }
}
