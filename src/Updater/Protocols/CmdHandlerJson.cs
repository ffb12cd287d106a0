/*
 * Sends JSON commands over a transport, each framed between a 0x09 start byte and a 0x02 end byte,
 * the same markers Protocols.Parser scans for.
 */
using System;
using System.Text;


namespace Updater.Protocols
{
    /// <summary>
    /// JSON for DOSU2
    /// </summary>
    public class CmdHandlerJson : CmdHandler
    {
        public CmdHandlerJson(ITransport transport, bool transportOwner = false) : base(transport, transportOwner)
        {
        }

        private void Send(string json)
        {
            // Only an owning handler opens a closed transport; otherwise the caller must open it
            // before sending.
            if (transportOwner && !transport.IsOpen)
            {
                transport.Open();
            }
            transport.Write(Encoding.ASCII.GetBytes(json));
        }
        public void BootToRecoveryMode()
        {
            // {"Data":[{}],"Header":{"ID":"0","Section":"BootToRecoveryMode","Type":"System"}}
            string json = Convert.ToChar(0x09) + "{\"Data\":[{}],\"Header\":{\"ID\":\"0\",\"Section\":\"BootToRecoveryMode\",\"Type\":\"System\"}}" + Convert.ToChar(0x02);
            Send(json);
        }
    }
}
