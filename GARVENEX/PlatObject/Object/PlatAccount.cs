/*
 * Holds the login and contact details for one account on an external platform, plus the platform
 * code and an opened flag. It can be built empty and filled through properties, or built from a
 * user name, password and platform code. No member checks the values or talks to the platform.
 */
using System;
using System.Runtime.CompilerServices;
using GARVENEX.PlatObject.PlatEnums;

namespace GARVENEX.PlatObject.Object
{
    public class PlatAccount
    {
        private string connectorMobilePhone;

        private string connectorName;

        private string connectorTelePhone;

        /// <summary>
        /// False unless set, so a newly built account reads as not opened.
        /// </summary>
        private bool isOpened;

        /// <summary>
        /// Before any assignment this holds the enum's zero value, whatever member that is.
        /// </summary>
        private PlatCodeEnum platCode;

        private string platName;

        private string userName;

        /// <summary>
        /// The password is kept as the exact string passed and returned unchanged by UserPwd.
        /// </summary>
        private string userPwd;
        /// <summary>
        /// Every string is null, isOpened is false and platCode holds its zero value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PlatAccount()
        {
        }
        /// <summary>
        /// Sets userName and platCode directly, but the password goes through the UserPwd setter.
        /// That setter is a plain assignment, so the result is the same as writing the field.
        /// Contact fields and platName stay null, and isOpened stays false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PlatAccount(string userName, string pwd, PlatCodeEnum platCode)
        {
            this.userName = userName;
            UserPwd = pwd;
            this.platCode = platCode;
        }
        public string ConnectorMobilePhone
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.connectorMobilePhone;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.connectorMobilePhone = value;
            }
        }
        public string ConnectorName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.connectorName;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.connectorName = value;
            }
        }
        public string ConnectorTelePhone
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.connectorTelePhone;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.connectorTelePhone = value;
            }
        }
        public bool IsOpened
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.isOpened;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.isOpened = value;
            }
        }
        public PlatCodeEnum PlatCode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.platCode;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.platCode = value;
            }
        }
        public string PlatName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.platName;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.platName = value;
            }
        }
        public string UserName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.userName;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.userName = value;
            }
        }
        /// <summary>
        /// Any logic added to this setter also runs for passwords supplied through the
        /// three-argument constructor, since that constructor calls it.
        /// </summary>
        public string UserPwd
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.userPwd;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.userPwd = value;
            }
        }
    }
}
