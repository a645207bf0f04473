/*
 * Declares protobuf-net message contracts for call-queue and IVR state, arranged as a tree. Queues
 * holds QueueStat entries, and each of those can carry a QueueAgents list of QueueAgent (each with
 * a QueueAgentStat and its active calls), a QueueStatistics block and three LocalConnections call
 * lists, while IVRs holds IVRInfo entries. All eight classes put Action at tag 1, marked required,
 * and keep unrecognized fields through IExtensible so that those fields survive a read and
 * rewrite. Beyond property storage, the only logic is three nested ToString overrides: Queues
 * calls QueueStat, which calls QueueAgent, and each one catches its own failures.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ProtoBuf;
using System.ComponentModel;

namespace MyPhone.Notifications
{

    /// <summary>
    /// Aggregate counters for one queue, nested under QueueStat.Stat at tag 6. Every counter and
    /// duration is carried as a string, so no numeric range or unit is enforced here. Readers must
    /// parse the text themselves and decide what a null or unparsable value means.
    /// </summary>
    [ProtoContract(Name = @"QueueStatistics")]
    public class QueueStatistics : IExtensible
    {
        /// <summary>
        /// Tag 1 is varint-encoded through TwosComplement, and it is the only member of this
        /// message marked required. Tag numbers, not property names, identify fields on the wire,
        /// so renumbering breaks peers that share the schema while renaming the property does not.
        /// </summary>
        private ActionType? _Action;
        [ProtoMember(1, IsRequired = true, Name = @"Action", DataFormat = DataFormat.TwosComplement)]
        public ActionType? Action
        {
            get { return _Action; }
            set { _Action = value; }
        }

        /// <summary>
        /// Optional members start at tag 4 and tags 2 and 3 are not mapped by this class, so a
        /// reader that meets them keeps them in the extension object instead of binding them to a
        /// property.
        /// </summary>
        private string _CurCallsWaiting;
        /// <summary>
        /// DefaultValue(null) gives protobuf-net the default for this member, so a null string is
        /// left out of the output and an absent field leaves the property null after reading.
        /// </summary>
        [DefaultValue(null)]
        [ProtoMember(4, IsRequired = false, Name = @"CurCallsWaiting", DataFormat = DataFormat.Default)]
        public string CurCallsWaiting
        {
            get { return _CurCallsWaiting; }
            set { _CurCallsWaiting = value; }
        }

        private string _CurCallsPolling;
        [DefaultValue(null)]
        [ProtoMember(5, IsRequired = false, Name = @"CurCallsPolling", DataFormat = DataFormat.Default)]
        public string CurCallsPolling
        {
            get { return _CurCallsPolling; }
            set { _CurCallsPolling = value; }
        }

        private string _CurCallsRepolling;
        [DefaultValue(null)]
        [ProtoMember(6, IsRequired = false, Name = @"CurCallsRepolling", DataFormat = DataFormat.Default)]
        public string CurCallsRepolling
        {
            get { return _CurCallsRepolling; }
            set { _CurCallsRepolling = value; }
        }

        private string _CurCallsServicing;
        [DefaultValue(null)]
        [ProtoMember(7, IsRequired = false, Name = @"CurCallsServicing", DataFormat = DataFormat.Default)]
        public string CurCallsServicing
        {
            get { return _CurCallsServicing; }
            set { _CurCallsServicing = value; }
        }

        private string _TotalCallsIn;
        [DefaultValue(null)]
        [ProtoMember(8, IsRequired = false, Name = @"TotalCallsIn", DataFormat = DataFormat.Default)]
        public string TotalCallsIn
        {
            get { return _TotalCallsIn; }
            set { _TotalCallsIn = value; }
        }

        private string _TotalCallsServiced;
        [DefaultValue(null)]
        [ProtoMember(9, IsRequired = false, Name = @"TotalCallsServiced", DataFormat = DataFormat.Default)]
        public string TotalCallsServiced
        {
            get { return _TotalCallsServiced; }
            set { _TotalCallsServiced = value; }
        }

        private string _TotalCallsDroppedInWait;
        [DefaultValue(null)]
        [ProtoMember(10, IsRequired = false, Name = @"TotalCallsDroppedInWait", DataFormat = DataFormat.Default)]
        public string TotalCallsDroppedInWait
        {
            get { return _TotalCallsDroppedInWait; }
            set { _TotalCallsDroppedInWait = value; }
        }

        private string _TotalCallsDroppedInPoll;
        [DefaultValue(null)]
        [ProtoMember(11, IsRequired = false, Name = @"TotalCallsDroppedInPoll", DataFormat = DataFormat.Default)]
        public string TotalCallsDroppedInPoll
        {
            get { return _TotalCallsDroppedInPoll; }
            set { _TotalCallsDroppedInPoll = value; }
        }

        private string _TotalAgentsDialed;
        [DefaultValue(null)]
        [ProtoMember(12, IsRequired = false, Name = @"TotalAgentsDialed", DataFormat = DataFormat.Default)]
        public string TotalAgentsDialed
        {
            get { return _TotalAgentsDialed; }
            set { _TotalAgentsDialed = value; }
        }

        private string _TotalAgentsRefused;
        [DefaultValue(null)]
        [ProtoMember(13, IsRequired = false, Name = @"TotalAgentsRefused", DataFormat = DataFormat.Default)]
        public string TotalAgentsRefused
        {
            get { return _TotalAgentsRefused; }
            set { _TotalAgentsRefused = value; }
        }

        private string _TotalAgentCallsExpired;
        [DefaultValue(null)]
        [ProtoMember(14, IsRequired = false, Name = @"TotalAgentCallsExpired", DataFormat = DataFormat.Default)]
        public string TotalAgentCallsExpired
        {
            get { return _TotalAgentCallsExpired; }
            set { _TotalAgentCallsExpired = value; }
        }

        private string _TotalCallsReachedMaxTime;
        [DefaultValue(null)]
        [ProtoMember(15, IsRequired = false, Name = @"TotalCallsReachedMaxTime", DataFormat = DataFormat.Default)]
        public string TotalCallsReachedMaxTime
        {
            get { return _TotalCallsReachedMaxTime; }
            set { _TotalCallsReachedMaxTime = value; }
        }

        private string _TotalUserRequestedEnd;
        [DefaultValue(null)]
        [ProtoMember(16, IsRequired = false, Name = @"TotalUserRequestedEnd", DataFormat = DataFormat.Default)]
        public string TotalUserRequestedEnd
        {
            get { return _TotalUserRequestedEnd; }
            set { _TotalUserRequestedEnd = value; }
        }

        private string _TotalNoAgentsEnded;
        [DefaultValue(null)]
        [ProtoMember(17, IsRequired = false, Name = @"TotalNoAgentsEnded", DataFormat = DataFormat.Default)]
        public string TotalNoAgentsEnded
        {
            get { return _TotalNoAgentsEnded; }
            set { _TotalNoAgentsEnded = value; }
        }

        private string _TotalTransfersFailed;
        [DefaultValue(null)]
        [ProtoMember(18, IsRequired = false, Name = @"TotalTransfersFailed", DataFormat = DataFormat.Default)]
        public string TotalTransfersFailed
        {
            get { return _TotalTransfersFailed; }
            set { _TotalTransfersFailed = value; }
        }

        private string _TotalCallbacksRequested;
        [DefaultValue(null)]
        [ProtoMember(19, IsRequired = false, Name = @"TotalCallbacksRequested", DataFormat = DataFormat.Default)]
        public string TotalCallbacksRequested
        {
            get { return _TotalCallbacksRequested; }
            set { _TotalCallbacksRequested = value; }
        }

        private string _TotalCallbacksServiced;
        [DefaultValue(null)]
        [ProtoMember(20, IsRequired = false, Name = @"TotalCallbacksServiced", DataFormat = DataFormat.Default)]
        public string TotalCallbacksServiced
        {
            get { return _TotalCallbacksServiced; }
            set { _TotalCallbacksServiced = value; }
        }

        private string _TotalCallbacksFailed;
        [DefaultValue(null)]
        [ProtoMember(21, IsRequired = false, Name = @"TotalCallbacksFailed", DataFormat = DataFormat.Default)]
        public string TotalCallbacksFailed
        {
            get { return _TotalCallbacksFailed; }
            set { _TotalCallbacksFailed = value; }
        }

        /// <summary>
        /// This duration and the two below are plain strings with no unit stated anywhere in this
        /// class, so check how they are produced before doing arithmetic on them.
        /// </summary>
        private string _TotalWaitingTime;
        [DefaultValue(null)]
        [ProtoMember(22, IsRequired = false, Name = @"TotalWaitingTime", DataFormat = DataFormat.Default)]
        public string TotalWaitingTime
        {
            get { return _TotalWaitingTime; }
            set { _TotalWaitingTime = value; }
        }

        private string _TotalServicingTime;
        [DefaultValue(null)]
        [ProtoMember(23, IsRequired = false, Name = @"TotalServicingTime", DataFormat = DataFormat.Default)]
        public string TotalServicingTime
        {
            get { return _TotalServicingTime; }
            set { _TotalServicingTime = value; }
        }

        private string _LongestWaitingTime;
        [DefaultValue(null)]
        [ProtoMember(24, IsRequired = false, Name = @"LongestWaitingTime", DataFormat = DataFormat.Default)]
        public string LongestWaitingTime
        {
            get { return _LongestWaitingTime; }
            set { _LongestWaitingTime = value; }
        }
        /// <summary>
        /// Tags in this class run without gaps from 4 to 26, so a new field needs a tag above 26 or
        /// one of the unmapped tags 2 and 3.
        /// </summary>
        private string _TotalCallsEscalated;
        [DefaultValue(null)]
        [ProtoMember(25, IsRequired = false, Name = @"TotalCallsEscalated", DataFormat = DataFormat.Default)]
        public string TotalCallsEscalated
        {
            get { return _TotalCallsEscalated; }
            set { _TotalCallsEscalated = value; }
        }

        private string _TotalCallsAbandoned;
        [DefaultValue(null)]
        [ProtoMember(26, IsRequired = false, Name = @"TotalCallsAbandoned", DataFormat = DataFormat.Default)]
        public string TotalCallsAbandoned
        {
            get { return _TotalCallsAbandoned; }
            set { _TotalCallsAbandoned = value; }
        }

        /// <summary>
        /// Holds fields read from the wire that no member here maps, so a message that is
        /// deserialized and then serialized again keeps them; it stays null until something asks
        /// for it.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Explicit IExtensible implementation: Extensible.GetExtensionObject stores a new
        /// extension into the field by reference only when createIfMissing is true, so with false
        /// it can hand back null on a message that had no unknown fields.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Per-agent counters, nested under QueueAgent.Stat at tag 6; as in QueueStatistics, every
    /// value is a string, including the two UTC timestamps, whose text format this class does not
    /// fix.
    /// </summary>
    [ProtoContract(Name = @"QueueAgentStat")]
    public class QueueAgentStat : IExtensible
    {
        private ActionType? _Action;
        [ProtoMember(1, IsRequired = true, Name = @"Action", DataFormat = DataFormat.TwosComplement)]
        public ActionType? Action
        {
            get { return _Action; }
            set { _Action = value; }
        }

        /// <summary>
        /// Optional members here start at tag 3, and tag 2 is not mapped by this class.
        /// </summary>
        private string _TotalTimesDialed;
        [DefaultValue(null)]
        [ProtoMember(3, IsRequired = false, Name = @"TotalTimesDialed", DataFormat = DataFormat.Default)]
        public string TotalTimesDialed
        {
            get { return _TotalTimesDialed; }
            set { _TotalTimesDialed = value; }
        }

        private string _TotalTimesRefused;
        [DefaultValue(null)]
        [ProtoMember(4, IsRequired = false, Name = @"TotalTimesRefused", DataFormat = DataFormat.Default)]
        public string TotalTimesRefused
        {
            get { return _TotalTimesRefused; }
            set { _TotalTimesRefused = value; }
        }

        private string _TotalTimesCallExpired;
        [DefaultValue(null)]
        [ProtoMember(5, IsRequired = false, Name = @"TotalTimesCallExpired", DataFormat = DataFormat.Default)]
        public string TotalTimesCallExpired
        {
            get { return _TotalTimesCallExpired; }
            set { _TotalTimesCallExpired = value; }
        }

        private string _TotalCallsServiced;
        [DefaultValue(null)]
        [ProtoMember(6, IsRequired = false, Name = @"TotalCallsServiced", DataFormat = DataFormat.Default)]
        public string TotalCallsServiced
        {
            get { return _TotalCallsServiced; }
            set { _TotalCallsServiced = value; }
        }

        private string _TotalTalkTime;
        [DefaultValue(null)]
        [ProtoMember(7, IsRequired = false, Name = @"TotalTalkTime", DataFormat = DataFormat.Default)]
        public string TotalTalkTime
        {
            get { return _TotalTalkTime; }
            set { _TotalTalkTime = value; }
        }

        private string _TotalCallsEscalated;
        [DefaultValue(null)]
        [ProtoMember(8, IsRequired = false, Name = @"TotalCallsEscalated", DataFormat = DataFormat.Default)]
        public string TotalCallsEscalated
        {
            get { return _TotalCallsEscalated; }
            set { _TotalCallsEscalated = value; }
        }

        private string _TotalLoggedInTime;
        [DefaultValue(null)]
        [ProtoMember(9, IsRequired = false, Name = @"TotalLoggedInTime", DataFormat = DataFormat.Default)]
        public string TotalLoggedInTime
        {
            get { return _TotalLoggedInTime; }
            set { _TotalLoggedInTime = value; }
        }

        /// <summary>
        /// A login time kept as text; nothing here parses or validates it, so comparing it with
        /// LastLogOutUtc requires parsing both first.
        /// </summary>
        private string _LastLogInUtc;
        [DefaultValue(null)]
        [ProtoMember(10, IsRequired = false, Name = @"LastLogInUtc", DataFormat = DataFormat.Default)]
        public string LastLogInUtc
        {
            get { return _LastLogInUtc; }
            set { _LastLogInUtc = value; }
        }

        private string _LastLogOutUtc;
        [DefaultValue(null)]
        [ProtoMember(11, IsRequired = false, Name = @"LastLogOutUtc", DataFormat = DataFormat.Default)]
        public string LastLogOutUtc
        {
            get { return _LastLogOutUtc; }
            set { _LastLogOutUtc = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// One agent's state within a queue: identity, per-agent stats and the calls it is on. It
    /// travels inside QueueAgents.Items and is printed by QueueStat.ToString.
    /// </summary>
    [ProtoContract(Name = @"QueueAgent")]
    public class QueueAgent : IExtensible
    {
        private ActionType? _Action;
        [ProtoMember(1, IsRequired = true, Name = @"Action", DataFormat = DataFormat.TwosComplement)]
        public ActionType? Action
        {
            get { return _Action; }
            set { _Action = value; }
        }

        /// <summary>
        /// Also marked required; because it is an int?, a null Id formats as nothing in ToString,
        /// giving a header such as "Agent.:101 - " followed by the Action.
        /// </summary>
        private int? _Id;
        [ProtoMember(2, IsRequired = true, Name = @"Id", DataFormat = DataFormat.TwosComplement)]
        public int? Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        private string _Number;
        [DefaultValue(null)]
        [ProtoMember(3, IsRequired = false, Name = @"Number", DataFormat = DataFormat.Default)]
        public string Number
        {
            get { return _Number; }
            set { _Number = value; }
        }

        private string _FirstName;
        [DefaultValue(null)]
        [ProtoMember(4, IsRequired = false, Name = @"FirstName", DataFormat = DataFormat.Default)]
        public string FirstName
        {
            get { return _FirstName; }
            set { _FirstName = value; }
        }

        private string _LastName;
        [DefaultValue(null)]
        [ProtoMember(5, IsRequired = false, Name = @"LastName", DataFormat = DataFormat.Default)]
        public string LastName
        {
            get { return _LastName; }
            set { _LastName = value; }
        }

        /// <summary>
        /// Nested message at tag 6, written length-prefixed; null means no stats block was sent for
        /// this agent.
        /// </summary>
        private QueueAgentStat _Stat;
        [DefaultValue(null)]
        [ProtoMember(6, IsRequired = false, Name = @"Stat", DataFormat = DataFormat.Default)]
        public QueueAgentStat Stat
        {
            get { return _Stat; }
            set { _Stat = value; }
        }

        /// <summary>
        /// Calls this agent is on; ToString walks its Items, so a null value here only drops the
        /// calls section.
        /// </summary>
        private LocalConnections _ActiveCalls;
        [DefaultValue(null)]
        [ProtoMember(7, IsRequired = false, Name = @"ActiveCalls", DataFormat = DataFormat.Default)]
        public LocalConnections ActiveCalls
        {
            get { return _ActiveCalls; }
            set { _ActiveCalls = value; }
        }
        /// <summary>
        /// Tri-state: null means the field was absent, which is distinct from false; bools go on
        /// the wire as varint 0 or 1.
        /// </summary>
        private bool? _QueueStatus;
        [DefaultValue(null)]
        [ProtoMember(8, IsRequired = false, Name = @"QueueStatus", DataFormat = DataFormat.Default)]
        public bool? QueueStatus
        {
            get { return _QueueStatus; }
            set { _QueueStatus = value; }
        }

        private bool? _Available;
        [DefaultValue(null)]
        [ProtoMember(9, IsRequired = false, Name = @"Available", DataFormat = DataFormat.Default)]
        public bool? Available
        {
            get { return _Available; }
            set { _Available = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        /// <summary>
        /// Builds a multi-line dump: one header line, then, when ActiveCalls is set, a heading and
        /// each call's own text. For Id 7, a null Number and an Action value A, the header reads
        /// "Agent.7:??? - A".
        /// </summary>
        public override string ToString()
        {
            StringBuilder b = new StringBuilder();

            // Any exception while formatting, for example from a null entry in ActiveCalls.Items,
            // is swallowed. The text built so far is kept and "Failed to print" is appended, so
            // callers get a string rather than an exception.
            try
            {
                b.AppendLine(string.Format("Agent.{0}:{1} - {2}", Id, Number ?? "???", Action));
                // ActiveCalls is optional, so this check keeps an agent with no calls to a single
                // header line.
                if (this.ActiveCalls != null)
                {
                    b.AppendLine("Agent Calls:");
                    foreach (var lc in ActiveCalls.Items)
                    {
                        // Append, not AppendLine: each call's own ToString decides the line
                        // breaks, so the layout here depends on the LocalConnections items.
                        b.Append(lc.ToString());
                    }
                }
            }
            catch
            {
                b.AppendLine("Failed to print");
            }

            return b.ToString();
        }
    }

    /// <summary>
    /// Wrapper that gives a list of agents its own Action, nested under QueueStat.Agents;
    /// QueueStat.ToString prints that Action in the Agents heading.
    /// </summary>
    [ProtoContract(Name = @"QueueAgents")]
    public class QueueAgents : IExtensible
    {

        private ActionType? _Action;
        [ProtoMember(1, IsRequired = true, Name = @"Action", DataFormat = DataFormat.TwosComplement)]
        public ActionType? Action
        {
            get { return _Action; }
            set { _Action = value; }
        }

        /// <summary>
        /// Readonly and getter-only, so protobuf-net fills tag 2 by adding to this existing list,
        /// and callers can change its contents but cannot replace it or set it to null. Merging
        /// into an instance that already holds agents adds to them instead of clearing them first.
        /// </summary>
        private readonly List<QueueAgent> _Items = new List<QueueAgent>();
        [ProtoMember(2, Name = @"Items", DataFormat = DataFormat.Default)]
        public List<QueueAgent> Items
        {
            get { return _Items; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// One queue as a node of the tree: identity, its agents, aggregate statistics and three
    /// separate call lists for waiting, polling and callback calls.
    /// </summary>
    [ProtoContract(Name = @"QueueStat")]
    public class QueueStat : IExtensible
    {
        private ActionType? _Action;
        [ProtoMember(1, IsRequired = true, Name = @"Action", DataFormat = DataFormat.TwosComplement)]
        public ActionType? Action
        {
            get { return _Action; }
            set { _Action = value; }
        }
        private int? _Id;
        [ProtoMember(2, IsRequired = true, Name = @"Id", DataFormat = DataFormat.TwosComplement)]
        public int? Id
        {
            get { return _Id; }
            set { _Id = value; }
        }
        /// <summary>
        /// Carried on the wire but not printed by ToString, which shows Number instead.
        /// </summary>
        private string _Name;
        [DefaultValue(null)]
        [ProtoMember(3, IsRequired = false, Name = @"Name", DataFormat = DataFormat.Default)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        private string _Number;
        [DefaultValue(null)]
        [ProtoMember(4, IsRequired = false, Name = @"Number", DataFormat = DataFormat.Default)]
        public string Number
        {
            get { return _Number; }
            set { _Number = value; }
        }
        /// <summary>
        /// Null when tag 5 is absent, and ToString then prints no Agents section at all.
        /// </summary>
        private QueueAgents _Agents;
        [DefaultValue(null)]
        [ProtoMember(5, IsRequired = false, Name = @"Agents", DataFormat = DataFormat.Default)]
        public QueueAgents Agents
        {
            get { return _Agents; }
            set { _Agents = value; }
        }
        /// <summary>
        /// Aggregate counters for this queue; ToString does not print them.
        /// </summary>
        private QueueStatistics _Stat;
        [DefaultValue(null)]
        [ProtoMember(6, IsRequired = false, Name = @"Stat", DataFormat = DataFormat.Default)]
        public QueueStatistics Stat
        {
            get { return _Stat; }
            set { _Stat = value; }
        }
        /// <summary>
        /// The three call lists share the LocalConnections type but use separate tags, 7 to 9; of
        /// these, only WaitingCalls is printed.
        /// </summary>
        private LocalConnections _WaitingCalls;
        [DefaultValue(null)]
        [ProtoMember(7, IsRequired = false, Name = @"WaitingCalls", DataFormat = DataFormat.Default)]
        public LocalConnections WaitingCalls
        {
            get { return _WaitingCalls; }
            set { _WaitingCalls = value; }
        }
        private LocalConnections _PollingCalls;
        [DefaultValue(null)]
        [ProtoMember(8, IsRequired = false, Name = @"PollingCalls", DataFormat = DataFormat.Default)]
        public LocalConnections PollingCalls
        {
            get { return _PollingCalls; }
            set { _PollingCalls = value; }
        }
        private LocalConnections _CallBackCalls;
        [DefaultValue(null)]
        [ProtoMember(9, IsRequired = false, Name = @"CallBackCalls", DataFormat = DataFormat.Default)]
        public LocalConnections CallBackCalls
        {
            get { return _CallBackCalls; }
            set { _CallBackCalls = value; }
        }

        /// <summary>
        /// Tag 10 follows the call lists; as with QueueAgent.Available, null and false are
        /// different states.
        /// </summary>
        private bool? _Available;
        [DefaultValue(null)]
        [ProtoMember(10, IsRequired = false, Name = @"Available", DataFormat = DataFormat.Default)]
        public bool? Available
        {
            get { return _Available; }
            set { _Available = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        /// <summary>
        /// Writes a header, then a WaitingCalls heading and the waiting calls, then an Agents
        /// heading and each agent's text from QueueAgent.ToString. For Id 3, Number "200" and
        /// Action A, the header is "Queue.3: 200-A".
        /// </summary>
        public override string ToString()
        {
            StringBuilder b = new StringBuilder();

            try
            {
                b.AppendLine(string.Format("Queue.{0}: {1}-{2}", Id, Number ?? "???", Action));

                // The heading is written even when WaitingCalls is null, so an empty section still
                // appears; only the loop below is guarded.
                b.AppendLine("WaitingCalls:");
                if (WaitingCalls != null)
                {
                    foreach (var lc in WaitingCalls.Items)
                    {
                        b.Append(lc.ToString());
                    }
                }

                if (Agents != null)
                {
                    // The heading shows the wrapper's Action, which is a separate value from this
                    // queue's own Action.
                    b.AppendLine(string.Format("Agents - {0}", Agents.Action));
                    foreach (var a in Agents.Items)
                    {
                        // Each agent catches its own failures, so an agent that fails to format
                        // adds "Failed to print" inside its own block and the loop carries on.
                        // Only a null entry in Agents.Items throws here, which ends this queue's
                        // dump.
                        b.Append(a.ToString());
                    }
                }
            }
            catch
            {
                // Reached when this queue's own walk fails; the partial text stays, and the marker
                // follows it.
                b.AppendLine("Failed to print");
            }

            return b.ToString();
        }
    }

    /// <summary>
    /// Root of the queue tree: a list of QueueStat under one Action, which ToString prints in list
    /// order.
    /// </summary>
    [ProtoContract(Name = @"Queues")]
    public class Queues : IExtensible
    {
        private ActionType? _Action;
        [ProtoMember(1, IsRequired = true, Name = @"Action", DataFormat = DataFormat.TwosComplement)]
        public ActionType? Action
        {
            get { return _Action; }
            set { _Action = value; }
        }
        /// <summary>
        /// Never null after construction; protobuf-net adds decoded queues to this list in wire
        /// order.
        /// </summary>
        private readonly List<QueueStat> _Items = new List<QueueStat>();
        [ProtoMember(2, Name = @"Items", DataFormat = DataFormat.Default)]
        public List<QueueStat> Items
        {
            get { return _Items; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }


        /// <summary>
        /// Prints the heading "Queues A:" for an Action A, then appends each queue's dump as it is.
        /// </summary>
        public override string ToString()
        {
            StringBuilder b = new StringBuilder();

            try
            {
                b.AppendLine(string.Format("Queues {0}:", Action));
                foreach (var q in Items)
                {
                    // QueueStat.ToString catches a failure inside one queue itself, so that
                    // failure does not stop the loop. The catch below is reached for a null entry
                    // in Items, which ends the dump at that point.
                    b.Append(q.ToString());
                }
            }
            catch
            {
                b.AppendLine("Failed to print");
            }

            return b.ToString();
        }
    }

    /// <summary>
    /// An IVR entry and the calls waiting in it, nested in IVRs.Items. It has no ToString override,
    /// so printing it gives the type name.
    /// </summary>
    [ProtoContract(Name = @"IVRInfo")]
    public class IVRInfo : IExtensible
    {
        private ActionType? _Action;
        [ProtoMember(1, IsRequired = true, Name = @"Action", DataFormat = DataFormat.TwosComplement)]
        public ActionType? Action
        {
            get { return _Action; }
            set { _Action = value; }
        }

        /// <summary>
        /// Marked required alongside Action, while Name and Number below are optional and stay null
        /// when absent.
        /// </summary>
        private int? _Id;
        [ProtoMember(2, IsRequired = true, Name = @"Id", DataFormat = DataFormat.TwosComplement)]
        public int? Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        private string _Name;
        [DefaultValue(null)]
        [ProtoMember(3, IsRequired = false, Name = @"Name", DataFormat = DataFormat.Default)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        private string _Number;
        [DefaultValue(null)]
        [ProtoMember(4, IsRequired = false, Name = @"Number", DataFormat = DataFormat.Default)]
        public string Number
        {
            get { return _Number; }
            set { _Number = value; }
        }

        /// <summary>
        /// Uses the same LocalConnections type as the queue call lists, but at tag 5 here rather
        /// than 7.
        /// </summary>
        private LocalConnections _WaitingCalls;
        [DefaultValue(null)]
        [ProtoMember(5, IsRequired = false, Name = @"WaitingCalls", DataFormat = DataFormat.Default)]
        public LocalConnections WaitingCalls
        {
            get { return _WaitingCalls; }
            set { _WaitingCalls = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Root of the IVR tree, parallel to Queues but without a ToString override.
    /// </summary>
    [ProtoContract(Name = @"IVRs")]
    public class IVRs : IExtensible
    {

        private ActionType? _Action;
        [ProtoMember(1, IsRequired = true, Name = @"Action", DataFormat = DataFormat.TwosComplement)]
        public ActionType? Action
        {
            get { return _Action; }
            set { _Action = value; }
        }

        /// <summary>
        /// Never null after construction; decoded IVRInfo entries are added to this list in wire
        /// order.
        /// </summary>
        private readonly List<IVRInfo> _Items = new List<IVRInfo>();
        [ProtoMember(2, Name = @"Items", DataFormat = DataFormat.Default)]
        public List<IVRInfo> Items
        {
            get { return _Items; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
