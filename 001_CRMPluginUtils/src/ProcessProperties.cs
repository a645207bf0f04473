/*
 * Lists the system's IPv4 TCP connections together with their owning process ids through the IP
 * helper API. It copies each native row into a managed TcpRow with local and remote endpoints.
 * OwnerFinder scans that table for a row, owned by another process, whose local or remote port
 * equals a given endpoint's port. It then opens that process's token and returns the owner SID as
 * a string.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Diagnostics;

namespace CRMPluginUtils
{
    #region Helper Classes

    /// <summary>
    /// Read-only wrapper; enumerating it and enumerating Rows both walk the same sequence.
    /// </summary>
    public class TcpTable : IEnumerable<TcpRow>
    {
        #region Public Properties

        public IEnumerable<TcpRow> Rows
        {
            get { return tcpRows; }
        }

        #endregion
        #region Constructor

        public TcpTable(IEnumerable<TcpRow> tcpRows)
        {
            this.tcpRows = tcpRows;
        }

        #endregion
        #region IEnumerable<TcpRow> Members

        public IEnumerator<TcpRow> GetEnumerator()
        {
            return tcpRows.GetEnumerator();
        }

        #endregion
        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return tcpRows.GetEnumerator();
        }

        #endregion
        #region Private Fields

        IEnumerable<TcpRow> tcpRows;

        #endregion
    }
    public class TcpRow
    {
        #region Public Properties

        /// <summary>Endpoint IP/Porta sorgente</summary>
        public System.Net.IPEndPoint LocalEndPoint { get { return this.localEndPoint; } }
        /// <summary>Endpoint IP/Porta destinazione</summary>
        public System.Net.IPEndPoint RemoteEndPoint { get { return this.remoteEndPoint; } }
        /// <summary>Stato</summary>
        public System.Net.NetworkInformation.TcpState State { get { return this.state; } }
        /// <summary>Process Id</summary>
        public int ProcessId { get { return this.processId; } }

        #endregion
        #region Constructor

        public TcpRow(IpHelper.TcpRow tcpRow)
        {
            this.state = tcpRow.state;
            this.processId = tcpRow.owningPid;

            // The port is rebuilt from its bytes with the first byte high; bytes 0x01 and 0xBB,
            // with the other two zero, give 256 + 187 = 443.
            int localPort = (tcpRow.localPort1 << 8) + tcpRow.localPort2 + (tcpRow.localPort3 << 24) + (tcpRow.localPort4 << 16);
            long localAddr = tcpRow.localAddr;

            // The address value is passed to IPEndPoint as is, matching the network-order layout
            // the IPAddress(long) constructor expects.
            this.localEndPoint = new System.Net.IPEndPoint(localAddr, localPort);

            int remotePort = (tcpRow.remotePort1 << 8) + tcpRow.remotePort2 + (tcpRow.remotePort3 << 24) + (tcpRow.remotePort4 << 16);
            long remoteAddr = tcpRow.remoteAddr;

            this.remoteEndPoint = new System.Net.IPEndPoint(remoteAddr, remotePort);
        }

        #endregion
        #region Private Fields

        System.Net.IPEndPoint localEndPoint;
        System.Net.IPEndPoint remoteEndPoint;
        System.Net.NetworkInformation.TcpState state;
        int processId;

        #endregion
    }
    public static class ManagedIpHelper
    {
        #region Public Methods

        /// <summary>
        /// Ottiene la lista degli endpoint/porte TCP correnti del sistema operativo in formato managed
        /// </summary>
        /// <param name="sorted">Determina se la lista deve essere ordinata o meno</param>
        public static TcpTable GetExtendedTcpTable(bool sorted)
        {
            List<TcpRow> tcpRows = new List<TcpRow>();
            IntPtr tcpTable = IntPtr.Zero;
            int tcpTableLength = 0;

            // The first call passes no buffer and only fills tcpTableLength with the needed size;
            // if it returns zero, the result is an empty table.
            if (IpHelper.GetExtendedTcpTable(tcpTable, ref tcpTableLength, sorted, IpHelper.AF_INET, IpHelper.TcpTableType.OwnerPidAll, 0) != 0)
            {
                try
                {
                    // The unmanaged buffer is freed in the finally block, even if marshalling a
                    // row throws.
                    tcpTable = Marshal.AllocHGlobal(tcpTableLength);
                    if (IpHelper.GetExtendedTcpTable(tcpTable, ref tcpTableLength, sorted, IpHelper.AF_INET, IpHelper.TcpTableType.OwnerPidAll, 0) == 0)
                    {
                        IpHelper.TcpTable tcpRecordTable = (IpHelper.TcpTable)Marshal.PtrToStructure(tcpTable, typeof(IpHelper.TcpTable));
                        // Rows start right after the leading entry count, so the pointer skips the
                        // size of the length field.
                        IntPtr tableRowPtr = (IntPtr)((long)tcpTable + Marshal.SizeOf(tcpRecordTable.length));

                        for (int i = 0; i < tcpRecordTable.length; i++)
                        {
                            tcpRows.Add(new TcpRow((IpHelper.TcpRow)Marshal.PtrToStructure(tableRowPtr, typeof(IpHelper.TcpRow))));
                            // Each step moves by the size of one native row, reading exactly the
                            // number of entries the header reports.
                            tableRowPtr = (IntPtr)((long)tableRowPtr + Marshal.SizeOf(typeof(IpHelper.TcpRow)));
                        }
                    }
                }
                finally
                {
                    if (tcpTable != IntPtr.Zero)
                        Marshal.FreeHGlobal(tcpTable);
                }
            }

            return new TcpTable(tcpRows);
        }

        #endregion
    }
    public class OwnerFinder
    {
        #region Extern Methods

        private const int TOKEN_QUERY = 0x00000008;
        [DllImport("advapi32", CharSet = CharSet.Auto)]
        private static extern bool OpenProcessToken(IntPtr ProcessHandle, int DesiredAccess, ref IntPtr TokenHandle);
        [DllImport("kernel32", CharSet = CharSet.Auto)]
        private static extern bool CloseHandle(IntPtr handle);

        #endregion
        #region Private Methods

        private static string getProcessOwner(Process process)
        {
            IntPtr tokenHandle = IntPtr.Zero;

            try
            {
                // TOKEN_QUERY access is enough to read the token owner; a false return is turned
                // into an ApplicationException.
                if (OpenProcessToken(process.Handle, TOKEN_QUERY, ref tokenHandle))
                {
                    System.Security.Principal.WindowsIdentity wi = new System.Security.Principal.WindowsIdentity(tokenHandle);
                    if (wi == null || wi.Owner == null)
                        throw new ApplicationException("WindowsIdentity could not be found for process.");

                    // Returns the owner as its SID string form, for example "S-1-5-...", not an
                    // account name.
                    return wi.Owner.Value;
                }
                else throw new System.ApplicationException("Error executing function OpenProcessToken.");
            }
            finally
            {
                // The token handle is closed in every path, including when the identity lookup
                // throws.
                if (tokenHandle != IntPtr.Zero)
                    CloseHandle(tokenHandle);
            }
        }

        #endregion
        #region Constructor

        private OwnerFinder()
        {
        }

        #endregion
        #region Public Methods

        /// <summary>
        /// Trova il processo possessore della porta passata come parametro
        /// </summary>
        public static string GetOwnerId(System.Net.IPEndPoint remoteEP)
        {
            // Rows owned by this process are skipped, so the match is always another process.
            Process currentProcess = Process.GetCurrentProcess();

            foreach (TcpRow tcpRec in ManagedIpHelper.GetExtendedTcpTable(false))
            {
                if (tcpRec.ProcessId != currentProcess.Id)
                {
                    // Only the port number is compared, on either side of the connection, and the
                    // first matching row in table order wins.
                    if (tcpRec.LocalEndPoint.Port == remoteEP.Port || tcpRec.RemoteEndPoint.Port == remoteEP.Port)
                    {
                        Process process = Process.GetProcessById(tcpRec.ProcessId);
                        return getProcessOwner(process);
                    }
                }
            }

            // Raised when no other process has a connection using that port.
            throw new ApplicationException("Could not find TcpRow for Port='" + remoteEP.Port.ToString() + "'");
        }
        public static string GetCurrentProcessOwnerId()
        {
            // Returns the SID string of the owner of the current process's token.
            return getProcessOwner(Process.GetCurrentProcess());
        }

        #endregion
    }
    #endregion
}
