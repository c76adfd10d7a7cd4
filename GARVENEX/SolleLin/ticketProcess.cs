/*
 * Finishes ticket payment for one order. The carrier code on the incoming PaymentIn selects which
 * cached handler runs AirPaymentTicketSync. A successful reply is stored on Cache.b2cshowTktInfo
 * and announced through its Change method, while a failed one is shown in a message box with the
 * order number and the reply's reason. After any outcome, including an unrecognised carrier, the
 * shared wait-form notifier is signalled.
 */
using GARVENEX.CarrierClass;
using static GARVENEX.CommonObject.InfoCache;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace GARVENEX.SolleLin
{
    public class ticketProcess
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void payinthread(object obj)
        {
            Carrier.Base.PaymentIn paymentin = (Carrier.Base.PaymentIn)obj;
            Carrier.Base.PaymentReply reply = new Carrier.Base.PaymentReply();
            // Four carrier codes are handled, each with the same success and failure steps. Any
            // other code falls to the default, which does nothing and leaves reply as a fresh
            // PaymentReply.
            switch (paymentin.carrier)
            {
                case "MU":
                    Cache.mu.AirPaymentTicketSync(paymentin, out reply);
                    if (reply.flag)
                    {
                        // The reply is assigned before Change is called, so it is already in place
                        // for whatever Change does.
                        Cache.b2cshowTktInfo.par = reply;
                        Cache.b2cshowTktInfo.Change();
                    }
                    else
                    {
                        // The text says ticket issuing failed for this order number and appends
                        // the reason returned in the reply.
                        MessageBox.Show("订单号:" + paymentin.b2borderno + "出票失败，原因:" + reply.message);
                    }
                    break;
                case "CA":
                    Cache.ca.AirPaymentTicketSync(paymentin, out reply);
                    if (reply.flag)
                    {
                        Cache.b2cshowTktInfo.par = reply;
                        Cache.b2cshowTktInfo.Change();
                    }
                    else
                    {
                        MessageBox.Show("订单号:" + paymentin.b2borderno + "出票失败，原因:" + reply.message);
                    }
                    break;
                case "CZ":
                    Cache.cz.AirPaymentTicketSync(paymentin, out reply);
                    if (reply.flag)
                    {
                        Cache.b2cshowTktInfo.par = reply;
                        Cache.b2cshowTktInfo.Change();
                    }
                    else
                    {
                        MessageBox.Show("订单号:" + paymentin.b2borderno + "出票失败，原因:" + reply.message);
                    }
                    break;
                case "9C":
                    Cache.scal.AirPaymentTicketSync(paymentin, out reply);

                    if (reply.flag)
                    {
                        Cache.b2cshowTktInfo.par = reply;
                        Cache.b2cshowTktInfo.Change();
                    }
                    else
                    {
                        MessageBox.Show("订单号:" + paymentin.b2borderno + "出票失败，原因:" + reply.message);
                    }
                    break;
                default:
                    break;
            }
            // Any exception from signalling the wait form is swallowed, so payinthread returns
            // normally even if that step fails.
            try
            {
                Cache.closeWaitFormItem.Change();
            }
            catch
            {
            }
        }
    }
}
