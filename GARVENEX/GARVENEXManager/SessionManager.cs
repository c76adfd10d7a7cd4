/*
 * Keeps one current account connection and routes commands through it via
 * BECInterface.BecInstance. AddOnePid builds a CadAccount from a CommonObject item, registers it
 * (retrying once at the redirected address), subscribes OnConnectorEvent to its event source and
 * stores it in the static field cad. DelOnePid works out the same key, detaches the handler and
 * removes the registration. RunCommand, RunWholeCommand and ReadLeft take the account from
 * WaitOneRandom or WaitOneAssign, which both return cad, and rethrow EtermConnectorException as
 * ECMException. OnConnectorEvent writes each connector event into the matching Cache item.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DalbeRix;
using GARVENEX.BaseEtermConnector;
using GARVENEX.BaseEtermConnector.Exception;
using GARVENEX.GARVENEXManager.Exception;
using static GARVENEX.CommonObject.InfoCache;
using System.Runtime.CompilerServices;

namespace GARVENEX.GARVENEXManager
{
    class SessionManager
    {
        //保存当前正在使用的PID账号，如果为null，说明还没有建立PID
        private static CadAccount cad;
        private static Random random;
        private static BECEvent becEvent;

        static SessionManager()
        {
            random = new Random();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AddOnePid(CommonObject.CadAccountItem pid)
        {
            CadAccount c = new CadAccount();
            // The account type is set first because CadNeedAccountPwd uses it to choose which key
            // and password are stored.
            c.AccountType = GetEnum(pid.AccountType);
            if (CadNeedAccountPwd(c.AccountType))
            {
                c.PidAccount = pid.PidAccount;
                c.Pwd = pid.Pwd;
            }
            else
            {
                // Address-style accounts are keyed by their server address, with an empty
                // password.
                c.PidAccount = pid.ServerIp;
                c.Pwd = "";
            }
            c.ServerIp = pid.ServerIp;
            c.Port = pid.Port;
            c.OutIp = pid.OutMachineIp;

            try
            {
                BECAddPid(c);
            }
            catch (RedirectException rex)
            {
                //重定向后，用新的ip再次尝试添加
                pid.ServerIp = rex.Message;
                c.ServerIp = rex.Message;
                // Only one retry: a second redirect propagates to the caller.
                BECAddPid(c);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void BECAddPid(CadAccount pid)
        {
            // Cleared before registering, so if AddConfigPid or the event lookup throws, no
            // account is left current.
            cad = null;
            BECInterface.BecInstance.AddConfigPid(pid);
            if (becEvent != null)
            {
                // Detaching from the previous event source keeps events from an older account from
                // reaching the handler.
                becEvent.OnConnectorEvent -= OnConnectorEvent;
            }
            becEvent = BECInterface.BecInstance.GetBECEvent(pid);
            becEvent.OnConnectorEvent += OnConnectorEvent;
            // cad is set only after registration and subscription both succeed.
            cad = pid;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CadAccountTypeEnum GetEnum(CommonObject.Enums.CadAccountTypeEnum enumType)
        {
            switch (enumType)
            {
                case CommonObject.Enums.CadAccountTypeEnum.Password:
                    return CadAccountTypeEnum.Password;
                case CommonObject.Enums.CadAccountTypeEnum.TravelSky:
                    return CadAccountTypeEnum.TravelSky;
                case CommonObject.Enums.CadAccountTypeEnum.AddressTransfer:
                    return CadAccountTypeEnum.AddressTransfer;
                case CommonObject.Enums.CadAccountTypeEnum.AddressDirect:
                    return CadAccountTypeEnum.AddressDirect;
                case CommonObject.Enums.CadAccountTypeEnum.IPE:
                    return CadAccountTypeEnum.IPE;
                case CommonObject.Enums.CadAccountTypeEnum.KyClient:
                    return CadAccountTypeEnum.KyClient;
                case CommonObject.Enums.CadAccountTypeEnum.TravelSkyB2b:
                    return CadAccountTypeEnum.TravelSkyB2b;
                case CommonObject.Enums.CadAccountTypeEnum.AirlinePwd:
                    return CadAccountTypeEnum.AirlinePwd;
                // Any value not listed is treated as AirlinePwd, which CadNeedAccountPwd maps to
                // needing an account and password.
                default:
                    return CadAccountTypeEnum.AirlinePwd;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool CadNeedAccountPwd(CadAccountTypeEnum cadType)
        {
            // True for Password, TravelSky, TravelSkyB2b and AirlinePwd; false for the four
            // address-style types.
            return !(cadType == CadAccountTypeEnum.AddressDirect ||
                     cadType == CadAccountTypeEnum.AddressTransfer ||
                     cadType == CadAccountTypeEnum.IPE ||
                     cadType == CadAccountTypeEnum.KyClient);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DelOnePid(CommonObject.CadAccountItem pid)
        {
            CadAccountTypeEnum type = GetEnum(pid.AccountType);

            string pidAccount;

            if (CadNeedAccountPwd(type))
            {
                pidAccount = pid.PidAccount;
            }
            else
            {
                // Must mirror the key chosen in AddOnePid for the same account type; after a
                // redirect that key is still the first address.
                pidAccount = cad != null && cad.AccountType == type && cad.ServerIp == pid.ServerIp ? cad.PidAccount : pid.ServerIp;
            }

            // Detaches the handler from the most recently subscribed event source, whichever
            // account is being deleted.
            becEvent.OnConnectorEvent -= OnConnectorEvent;
            // cad is cleared only when the deleted key is the current account; other deletions
            // leave it usable.
            if (cad != null && cad.PidAccount == pidAccount)
            {
                cad = null;
            }

            BECInterface.BecInstance.DeleteConfigPid(pidAccount);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void OnConnectorEvent(string info, ConnectorEventEnum eEnum)
        {
            switch (eEnum)
            {
                case ConnectorEventEnum.Drop:
                    Cache.connDropedItem.Info = info;
                    Cache.connDropedItem.Change();
                    break;
                case ConnectorEventEnum.Kick:
                    Cache.connKickedItem.Info = info;
                    Cache.connKickedItem.Change();
                    break;
                case ConnectorEventEnum.EtermMsg:
                    // Any message containing this phrase is replaced with the fixed success text
                    // before it is cached.
                    if (info.Contains("查询最近消息"))
                    {
                        info = "查询最近消息成功";
                    }
                    Cache.EtermMsgItem.Info = info;
                    Cache.EtermMsgItem.Change();
                    break;
                case ConnectorEventEnum.EHTMsg:
                    // EH messages only update the flag and the local-time timestamp; no Change
                    // call is made.
                    Cache.isReceivingEHMsg = true;
                    Cache.lastEHMsgTime = DateTime.Now;
                    break;
                default:
                    // Every event kind not listed above goes to the shared other-event item.
                    Cache.connOtherEventItem.Info = info;
                    Cache.connOtherEventItem.Change();
                    break;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] RunCommand(byte[] cmd, bool readEnd, string pidAccount)
        {
            CadAccount ci;
            // An empty or null pidAccount picks any account; otherwise the named one is requested,
            // though both paths currently return cad.
            if (string.IsNullOrEmpty(pidAccount))
            {
                ci = WaitOneRandom();
            }
            else
            {
                ci = WaitOneAssign(pidAccount);
            }
            if (ci == null)
            {
                // Thrown when no account has been added or the current one was deleted.
                throw new ECMException("[WTM]没有可用PID账号");
            }
            byte[] rBuf;
            try
            {
                rBuf = BECInterface.BecInstance.RunCommand(cmd, readEnd, ci);
            }
            catch (EtermConnectorException ex)
            {
                // Only the message is kept; the connector exception type and stack are not passed
                // on.
                throw new ECMException(ex.Message);
            }

            return rBuf;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] RunWholeCommand(byte[] cmd, bool readEnd, string pidAccount)
        {
            CadAccount ci;
            if (string.IsNullOrEmpty(pidAccount))
            {
                ci = WaitOneRandom();
            }
            else
            {
                ci = WaitOneAssign(pidAccount);
            }

            byte[] rBuf;
            try
            {
                // Sends the command through the same connector as RunCommand, using its
                // whole-command variant.
                rBuf = BECInterface.BecInstance.RunWholeCommand(cmd, readEnd, ci);
            }
            catch (EtermConnectorException ex)
            {
                throw new ECMException(ex.Message);
            }

            return rBuf;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] ReadLeft(bool readEnd, bool removeHeader, string pidAccount)
        {
            CadAccount ci;
            if (string.IsNullOrEmpty(pidAccount))
            {
                ci = WaitOneRandom();
            }
            else
            {
                ci = WaitOneAssign(pidAccount);
            }

            byte[] rBuf;
            try
            {
                // Reads remaining data from the connection, optionally removing the header, and
                // translates connector errors in the same way.
                rBuf = BECInterface.BecInstance.ReadLeftData(readEnd, removeHeader, ci);
            }
            catch (EtermConnectorException ex)
            {
                throw new ECMException(ex.Message);
            }

            return rBuf;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static CadAccount WaitOneRandom()
        {
            //暂不支持多用户
            return cad;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static CadAccount WaitOneAssign(string pidAccount)
        {
            //暂不支持多用户
            return cad;
        }
    }
}
