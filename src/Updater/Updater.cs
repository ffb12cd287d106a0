/*
 * Protocol buffer message classes for the device update protocol, with the UpdateResult enum. Each
 * class keeps its fields in private members, a static Parser that ProtoBuf.Parser looks up by
 * reflection to decode a received frame body, and a Descriptor whose Name CmdHandlerProtoBuf
 * writes as the frame's type text. WriteTo and CalculateSize must agree byte for byte, and both
 * skip any field holding its default (0, empty, false, null), so defaults never reach the wire.
 * MergeFrom from a stream keeps unrecognised tags in _unknownFields, and WriteTo writes them back
 * out after the known fields.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Updater {

#region Enums
/// <summary>
/// Result codes carried by EvtUpdateResult. Value 0 is the default, so a result of UpdresSuccess
/// writes no field at all and a body without tag 8 decodes as success. The OriginalName attributes
/// keep the schema spellings, which the protobuf library uses when it formats the enum as JSON, for
/// example in ToString.
/// </summary>
public enum UpdateResult {
  [pbr::OriginalName("UPDRES_SUCCESS")] UpdresSuccess = 0,
  [pbr::OriginalName("UPDRES_NOFILE")] UpdresNofile = 1,
  [pbr::OriginalName("UPDRES_CHKSUM")] UpdresChksum = 2,
  [pbr::OriginalName("UPDRES_INVALIDFILE")] UpdresInvalidfile = 3,
  [pbr::OriginalName("UPDRES_INTERNAL")] UpdresInternal = 4,
}

#endregion

#region Messages
/// <summary>
/// Error reply from the device, with two strings: Reqtype (field 1) and Message (field 2). When one
/// arrives in place of an expected reply, CmdHandlerProtoBuf.SendAndWaitResponse throws an
/// exception whose text ends with Message.
/// </summary>
public sealed class RPCError : pb::IMessage<RPCError>
{
  /// <summary>
  /// One parser instance serves every decode of this type; its factory makes an empty RPCError that
  /// MergeFrom(CodedInputStream) then fills. ProtoBuf.Parser reaches it only through the public
  /// static Parser property, found by name, so renaming or hiding that property makes every
  /// received RPCError frame decode to null.
  /// </summary>
  private static readonly pb::MessageParser<RPCError> _parser = new pb::MessageParser<RPCError>(() => new RPCError());
  /// <summary>
  /// Fields with tags this class does not recognise, gathered while decoding. It stays null until
  /// the first one appears, and WriteTo, CalculateSize and GetHashCode skip it while null.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  /// <summary>
  /// ProtoBuf.Parser fetches this with public and static binding flags and casts it to the
  /// non-generic MessageParser, so one code path serves every class; it must stay public and
  /// static.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pb::MessageParser<RPCError> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pbr::MessageDescriptor Descriptor {
    // Index 0 picks this message out of the file descriptor's message list, so the class order
    // there must match these indexes. The descriptor's Name is what CmdHandlerProtoBuf sends as
    // the frame type, and ProtoBuf.Parser maps that name back to a class, so a wrong index would
    // label a message with another type's name.
    get { return global::Updater.UpdaterReflection.Descriptor.MessageTypes[0]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  /// <summary>
  /// Leaves every field at its default; the empty strings come from the field initializers below.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public RPCError() {
  }

  /// <summary>
  /// Copies each field from other. The strings are shared, which is harmless because .NET strings
  /// cannot be changed in place; the unknown field set goes through UnknownFieldSet.Clone so later
  /// merges into one copy do not reach the other.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public RPCError(RPCError other) : this() {
    reqtype_ = other.reqtype_;
    message_ = other.message_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public RPCError Clone() {
    // Builds a separate instance through the copy constructor, so setting a field on the clone
    // leaves the original as it was.
    return new RPCError(this);
  }

  /// <summary>Field number for the "reqtype" field.</summary>
  public const int ReqtypeFieldNumber = 1;
  /// <summary>
  /// Starts as an empty string, never null, so the Length tests in WriteTo, CalculateSize,
  /// GetHashCode and MergeFrom never meet null. An empty value counts as absent and is not written.
  /// </summary>
  private string reqtype_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public string Reqtype {
    get { return reqtype_; }
    set {
      // CheckNotNull throws ArgumentNullException on null, which keeps the never-null rule; assign
      // an empty string to clear the field.
      reqtype_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "message" field.</summary>
  public const int MessageFieldNumber = 2;
  /// <summary>
  /// Supplies the text CmdHandlerProtoBuf places after "Device error response: " in its exception;
  /// an empty Message leaves nothing after that prefix.
  /// </summary>
  private string message_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public string Message {
    get { return message_; }
    set {
      message_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override bool Equals(object other) {
    // The 'as' cast turns an object of any other type into null, and Equals(RPCError) returns
    // false for null.
    return Equals(other as RPCError);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public bool Equals(RPCError other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Strings compare by content with != in C#. After the declared fields, the unknown field sets
    // are compared with object.Equals, which treats two null sets as equal.
    if (Reqtype != other.Reqtype) return false;
    if (Message != other.Message) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override int GetHashCode() {
    // Starts at 1 and XORs in only non-empty values, so a message with every field empty and no
    // unknown fields hashes to 1, and equal messages hash alike.
    int hash = 1;
    if (Reqtype.Length != 0) hash ^= Reqtype.GetHashCode();
    if (Message.Length != 0) hash ^= Message.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override string ToString() {
    // Formats the message as JSON text for debugging. The formatter reads field names from
    // Descriptor, so the descriptor index above must be right for the output to match the fields.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void WriteTo(pb::CodedOutputStream output) {
    if (Reqtype.Length != 0) {
      // Tag 10 = field 1 × 8 + wire type 2 (length-delimited); Message below uses 18 = 2 × 8 + 2.
      // Each tag written here must equal a case label in MergeFrom(CodedInputStream), or the field
      // would be read back into _unknownFields instead.
      output.WriteRawTag(10);
      output.WriteString(Reqtype);
    }
    if (Message.Length != 0) {
      output.WriteRawTag(18);
      output.WriteString(Message);
    }
    if (_unknownFields != null) {
      // Unknown fields are written after all known fields, so a decoded message re-encodes with
      // them intact.
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int CalculateSize() {
    int size = 0;
    if (Reqtype.Length != 0) {
      // One byte for the tag, since every field number in these messages is below 16 and so fits
      // one tag byte, plus ComputeStringSize's length prefix and UTF-8 bytes: a 5-character ASCII
      // Reqtype adds 1 + 1 + 5 = 7.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Reqtype);
    }
    if (Message.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Message);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(RPCError other) {
    // Merging null does nothing. Only non-empty strings are copied, so a merge can set a field but
    // never clear it back to empty.
    if (other == null) {
      return;
    }
    if (other.Reqtype.Length != 0) {
      Reqtype = other.Reqtype;
    }
    if (other.Message.Length != 0) {
      Message = other.Message;
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // ReadTag returns 0 at the end of the input, which ends the loop. A field that appears twice
    // is assigned twice, so the later value wins.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Unrecognised tags are kept, not dropped, including a known field number sent with a
          // different wire type, since its tag then matches no case.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 10: {
          // Unlike MergeFrom(RPCError), this assigns whatever was read, so an empty string sent
          // under tag 10 does overwrite the current Reqtype.
          Reqtype = input.ReadString();
          break;
        }
        case 18: {
          Message = input.ReadString();
          break;
        }
      }
    }
  }

}

/// <summary>
/// Success reply with one string, Reqtype, at field 1 (tag 10). RPCError uses the same tag for its
/// own Reqtype, so an RPCSuccess body also decodes as an RPCError with an empty Message; only the
/// type name in the frame header decides which class ProtoBuf.Parser builds.
/// </summary>
public sealed class RPCSuccess : pb::IMessage<RPCSuccess>
{
  /// <summary>
  /// Reached through the static Parser property exactly as for RPCError; if that lookup failed, the
  /// frame would be logged to debug output and discarded.
  /// </summary>
  private static readonly pb::MessageParser<RPCSuccess> _parser = new pb::MessageParser<RPCSuccess>(() => new RPCSuccess());
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pb::MessageParser<RPCSuccess> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pbr::MessageDescriptor Descriptor {
    get { return global::Updater.UpdaterReflection.Descriptor.MessageTypes[1]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public RPCSuccess() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public RPCSuccess(RPCSuccess other) : this() {
    reqtype_ = other.reqtype_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public RPCSuccess Clone() {
    return new RPCSuccess(this);
  }

  /// <summary>Field number for the "reqtype" field.</summary>
  public const int ReqtypeFieldNumber = 1;
  private string reqtype_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public string Reqtype {
    get { return reqtype_; }
    set {
      reqtype_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override bool Equals(object other) {
    return Equals(other as RPCSuccess);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public bool Equals(RPCSuccess other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (Reqtype != other.Reqtype) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override int GetHashCode() {
    int hash = 1;
    // An empty Reqtype leaves the hash at 1 unless unknown fields exist.
    if (Reqtype.Length != 0) hash ^= Reqtype.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void WriteTo(pb::CodedOutputStream output) {
    // An empty Reqtype writes nothing, so a default RPCSuccess with no unknown fields encodes to
    // zero bytes and its frame is only header, type name and end byte.
    if (Reqtype.Length != 0) {
      output.WriteRawTag(10);
      output.WriteString(Reqtype);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int CalculateSize() {
    int size = 0;
    if (Reqtype.Length != 0) {
      // A 3-character ASCII Reqtype adds 1 tag + 1 length + 3 = 5 bytes.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Reqtype);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(RPCSuccess other) {
    if (other == null) {
      return;
    }
    if (other.Reqtype.Length != 0) {
      Reqtype = other.Reqtype;
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 10: {
          Reqtype = input.ReadString();
          break;
        }
      }
    }
  }

}

/// <summary>
/// Request with no fields, sent by CmdHandlerProtoBuf.GetInfoHwSw, which then waits up to its
/// default 500 ms for a RespInfoHwSw. Its body is empty, so if the descriptor name is the 11
/// characters GetInfoHwSw, BuildFrame makes an 11 + 0 + 7 = 18 byte frame, and on receipt
/// ProtoBuf.Parser would compute a body of 18 - 7 - 11 = 0 bytes and expect the end byte right
/// after '\n'.
/// </summary>
public sealed class GetInfoHwSw : pb::IMessage<GetInfoHwSw>
{
  private static readonly pb::MessageParser<GetInfoHwSw> _parser = new pb::MessageParser<GetInfoHwSw>(() => new GetInfoHwSw());
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pb::MessageParser<GetInfoHwSw> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pbr::MessageDescriptor Descriptor {
    get { return global::Updater.UpdaterReflection.Descriptor.MessageTypes[2]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public GetInfoHwSw() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public GetInfoHwSw(GetInfoHwSw other) : this() {
    // With no declared fields, only the unknown field set is copied.
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public GetInfoHwSw Clone() {
    return new GetInfoHwSw(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override bool Equals(object other) {
    return Equals(other as GetInfoHwSw);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public bool Equals(GetInfoHwSw other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // With no fields, two GetInfoHwSw messages are equal exactly when their unknown field sets
    // are.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override int GetHashCode() {
    int hash = 1;
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void WriteTo(pb::CodedOutputStream output) {
    // Nothing but unknown fields picked up while decoding can be written, so a freshly built
    // request serializes to zero bytes.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int CalculateSize() {
    int size = 0;
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(GetInfoHwSw other) {
    if (other == null) {
      return;
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // Every tag lands in the default branch, since the message declares no fields.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
      }
    }
  }

}

/// <summary>
/// Reply to GetInfoHwSw with fourteen fields: Serialno, Hostname, Csd, major, minor and revision
/// numbers for App, Updater and Tu, then OsBuildDate and RecoveryOsBuildDate. Every field except
/// Hostname is a uint. CmdHandlerProtoBuf.GetInfoHwSw returns it once SendAndWaitResponse has
/// confirmed the reply is of this type.
/// </summary>
public sealed class RespInfoHwSw : pb::IMessage<RespInfoHwSw>
{
  /// <summary>
  /// ProtoBuf.Parser reaches this parser when a frame's type text is RespInfoHwSw, which resolves
  /// to the class Updater.RespInfoHwSw by name.
  /// </summary>
  private static readonly pb::MessageParser<RespInfoHwSw> _parser = new pb::MessageParser<RespInfoHwSw>(() => new RespInfoHwSw());
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pb::MessageParser<RespInfoHwSw> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pbr::MessageDescriptor Descriptor {
    get { return global::Updater.UpdaterReflection.Descriptor.MessageTypes[3]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public RespInfoHwSw() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public RespInfoHwSw(RespInfoHwSw other) : this() {
    // A plain value copy of all fourteen fields; Hostname is the only reference and is an
    // immutable string.
    serialno_ = other.serialno_;
    hostname_ = other.hostname_;
    csd_ = other.csd_;
    appVerMajor_ = other.appVerMajor_;
    appVerMinor_ = other.appVerMinor_;
    appVerRevision_ = other.appVerRevision_;
    updaterVerMajor_ = other.updaterVerMajor_;
    updaterVerMinor_ = other.updaterVerMinor_;
    updaterVerRevision_ = other.updaterVerRevision_;
    tuVerMajor_ = other.tuVerMajor_;
    tuVerMinor_ = other.tuVerMinor_;
    tuVerRevision_ = other.tuVerRevision_;
    osBuildDate_ = other.osBuildDate_;
    recoveryOsBuildDate_ = other.recoveryOsBuildDate_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public RespInfoHwSw Clone() {
    return new RespInfoHwSw(this);
  }

  /// <summary>Field number for the "serialno" field.</summary>
  public const int SerialnoFieldNumber = 1;
  /// <summary>
  /// A uint field defaults to 0 and 0 is never written, so a device that reports Serialno 0 and one
  /// that leaves the field out decode to the same value, and nothing here can tell the two apart.
  /// </summary>
  private uint serialno_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public uint Serialno {
    get { return serialno_; }
    set {
      serialno_ = value;
    }
  }

  /// <summary>Field number for the "hostname" field.</summary>
  public const int HostnameFieldNumber = 2;
  private string hostname_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public string Hostname {
    get { return hostname_; }
    set {
      hostname_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "csd" field.</summary>
  public const int CsdFieldNumber = 3;
  private uint csd_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public uint Csd {
    get { return csd_; }
    set {
      csd_ = value;
    }
  }

  /// <summary>Field number for the "app_ver_major" field.</summary>
  public const int AppVerMajorFieldNumber = 4;
  private uint appVerMajor_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public uint AppVerMajor {
    get { return appVerMajor_; }
    set {
      appVerMajor_ = value;
    }
  }

  /// <summary>Field number for the "app_ver_minor" field.</summary>
  public const int AppVerMinorFieldNumber = 5;
  private uint appVerMinor_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public uint AppVerMinor {
    get { return appVerMinor_; }
    set {
      appVerMinor_ = value;
    }
  }

  /// <summary>Field number for the "app_ver_revision" field.</summary>
  public const int AppVerRevisionFieldNumber = 6;
  private uint appVerRevision_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public uint AppVerRevision {
    get { return appVerRevision_; }
    set {
      appVerRevision_ = value;
    }
  }

  /// <summary>Field number for the "updater_ver_major" field.</summary>
  public const int UpdaterVerMajorFieldNumber = 7;
  private uint updaterVerMajor_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public uint UpdaterVerMajor {
    get { return updaterVerMajor_; }
    set {
      updaterVerMajor_ = value;
    }
  }

  /// <summary>Field number for the "updater_ver_minor" field.</summary>
  public const int UpdaterVerMinorFieldNumber = 8;
  private uint updaterVerMinor_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public uint UpdaterVerMinor {
    get { return updaterVerMinor_; }
    set {
      updaterVerMinor_ = value;
    }
  }

  /// <summary>Field number for the "updater_ver_revision" field.</summary>
  public const int UpdaterVerRevisionFieldNumber = 9;
  private uint updaterVerRevision_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public uint UpdaterVerRevision {
    get { return updaterVerRevision_; }
    set {
      updaterVerRevision_ = value;
    }
  }

  /// <summary>Field number for the "tu_ver_major" field.</summary>
  public const int TuVerMajorFieldNumber = 10;
  private uint tuVerMajor_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public uint TuVerMajor {
    get { return tuVerMajor_; }
    set {
      tuVerMajor_ = value;
    }
  }

  /// <summary>Field number for the "tu_ver_minor" field.</summary>
  public const int TuVerMinorFieldNumber = 11;
  private uint tuVerMinor_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public uint TuVerMinor {
    get { return tuVerMinor_; }
    set {
      tuVerMinor_ = value;
    }
  }

  /// <summary>Field number for the "tu_ver_revision" field.</summary>
  public const int TuVerRevisionFieldNumber = 12;
  private uint tuVerRevision_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public uint TuVerRevision {
    get { return tuVerRevision_; }
    set {
      tuVerRevision_ = value;
    }
  }

  /// <summary>Field number for the "os_build_date" field.</summary>
  public const int OsBuildDateFieldNumber = 13;
  /// <summary>
  /// Stored and sent as a plain uint; this class applies no conversion to it.
  /// </summary>
  private uint osBuildDate_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public uint OsBuildDate {
    get { return osBuildDate_; }
    set {
      osBuildDate_ = value;
    }
  }

  /// <summary>Field number for the "recovery_os_build_date" field.</summary>
  public const int RecoveryOsBuildDateFieldNumber = 14;
  private uint recoveryOsBuildDate_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public uint RecoveryOsBuildDate {
    get { return recoveryOsBuildDate_; }
    set {
      recoveryOsBuildDate_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override bool Equals(object other) {
    return Equals(other as RespInfoHwSw);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public bool Equals(RespInfoHwSw other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Compares all fourteen fields in field-number order, then the unknown fields. A field added
    // to this message must also be added here, in GetHashCode, WriteTo, CalculateSize, both
    // MergeFrom overloads and the copy constructor, or copies and comparisons will disagree.
    if (Serialno != other.Serialno) return false;
    if (Hostname != other.Hostname) return false;
    if (Csd != other.Csd) return false;
    if (AppVerMajor != other.AppVerMajor) return false;
    if (AppVerMinor != other.AppVerMinor) return false;
    if (AppVerRevision != other.AppVerRevision) return false;
    if (UpdaterVerMajor != other.UpdaterVerMajor) return false;
    if (UpdaterVerMinor != other.UpdaterVerMinor) return false;
    if (UpdaterVerRevision != other.UpdaterVerRevision) return false;
    if (TuVerMajor != other.TuVerMajor) return false;
    if (TuVerMinor != other.TuVerMinor) return false;
    if (TuVerRevision != other.TuVerRevision) return false;
    if (OsBuildDate != other.OsBuildDate) return false;
    if (RecoveryOsBuildDate != other.RecoveryOsBuildDate) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override int GetHashCode() {
    int hash = 1;
    if (Serialno != 0) hash ^= Serialno.GetHashCode();
    if (Hostname.Length != 0) hash ^= Hostname.GetHashCode();
    if (Csd != 0) hash ^= Csd.GetHashCode();
    if (AppVerMajor != 0) hash ^= AppVerMajor.GetHashCode();
    if (AppVerMinor != 0) hash ^= AppVerMinor.GetHashCode();
    if (AppVerRevision != 0) hash ^= AppVerRevision.GetHashCode();
    if (UpdaterVerMajor != 0) hash ^= UpdaterVerMajor.GetHashCode();
    if (UpdaterVerMinor != 0) hash ^= UpdaterVerMinor.GetHashCode();
    if (UpdaterVerRevision != 0) hash ^= UpdaterVerRevision.GetHashCode();
    if (TuVerMajor != 0) hash ^= TuVerMajor.GetHashCode();
    if (TuVerMinor != 0) hash ^= TuVerMinor.GetHashCode();
    if (TuVerRevision != 0) hash ^= TuVerRevision.GetHashCode();
    if (OsBuildDate != 0) hash ^= OsBuildDate.GetHashCode();
    if (RecoveryOsBuildDate != 0) hash ^= RecoveryOsBuildDate.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void WriteTo(pb::CodedOutputStream output) {
    if (Serialno != 0) {
      // Varint fields use wire type 0, so each tag is the field number × 8: Serialno 8, Csd 24,
      // AppVerMajor 32, and so on up to RecoveryOsBuildDate 14 × 8 = 112. Fields are written in
      // field-number order.
      output.WriteRawTag(8);
      output.WriteUInt32(Serialno);
    }
    if (Hostname.Length != 0) {
      // Hostname is the only length-delimited field here: 2 × 8 + 2 = 18.
      output.WriteRawTag(18);
      output.WriteString(Hostname);
    }
    if (Csd != 0) {
      output.WriteRawTag(24);
      output.WriteUInt32(Csd);
    }
    if (AppVerMajor != 0) {
      output.WriteRawTag(32);
      output.WriteUInt32(AppVerMajor);
    }
    if (AppVerMinor != 0) {
      output.WriteRawTag(40);
      output.WriteUInt32(AppVerMinor);
    }
    if (AppVerRevision != 0) {
      output.WriteRawTag(48);
      output.WriteUInt32(AppVerRevision);
    }
    if (UpdaterVerMajor != 0) {
      output.WriteRawTag(56);
      output.WriteUInt32(UpdaterVerMajor);
    }
    if (UpdaterVerMinor != 0) {
      output.WriteRawTag(64);
      output.WriteUInt32(UpdaterVerMinor);
    }
    if (UpdaterVerRevision != 0) {
      output.WriteRawTag(72);
      output.WriteUInt32(UpdaterVerRevision);
    }
    if (TuVerMajor != 0) {
      output.WriteRawTag(80);
      output.WriteUInt32(TuVerMajor);
    }
    if (TuVerMinor != 0) {
      output.WriteRawTag(88);
      output.WriteUInt32(TuVerMinor);
    }
    if (TuVerRevision != 0) {
      output.WriteRawTag(96);
      output.WriteUInt32(TuVerRevision);
    }
    if (OsBuildDate != 0) {
      output.WriteRawTag(104);
      output.WriteUInt32(OsBuildDate);
    }
    if (RecoveryOsBuildDate != 0) {
      output.WriteRawTag(112);
      output.WriteUInt32(RecoveryOsBuildDate);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int CalculateSize() {
    int size = 0;
    if (Serialno != 0) {
      // A uint takes 1 to 5 varint bytes at 7 value bits per byte: 100 fits in 1 and 300 needs 2,
      // so Serialno = 300 adds 1 tag byte + 2 = 3, and the largest uint adds 1 + 5 = 6.
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Serialno);
    }
    if (Hostname.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Hostname);
    }
    if (Csd != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Csd);
    }
    if (AppVerMajor != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(AppVerMajor);
    }
    if (AppVerMinor != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(AppVerMinor);
    }
    if (AppVerRevision != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(AppVerRevision);
    }
    if (UpdaterVerMajor != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(UpdaterVerMajor);
    }
    if (UpdaterVerMinor != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(UpdaterVerMinor);
    }
    if (UpdaterVerRevision != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(UpdaterVerRevision);
    }
    if (TuVerMajor != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(TuVerMajor);
    }
    if (TuVerMinor != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(TuVerMinor);
    }
    if (TuVerRevision != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(TuVerRevision);
    }
    if (OsBuildDate != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(OsBuildDate);
    }
    if (RecoveryOsBuildDate != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(RecoveryOsBuildDate);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    // Without Hostname, all thirteen uint fields at their largest values add 13 × (1 + 5) = 78
    // bytes.
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(RespInfoHwSw other) {
    if (other == null) {
      return;
    }
    // Only non-zero values are taken from other, so merging a reply that leaves a field at 0 keeps
    // the value already held here.
    if (other.Serialno != 0) {
      Serialno = other.Serialno;
    }
    if (other.Hostname.Length != 0) {
      Hostname = other.Hostname;
    }
    if (other.Csd != 0) {
      Csd = other.Csd;
    }
    if (other.AppVerMajor != 0) {
      AppVerMajor = other.AppVerMajor;
    }
    if (other.AppVerMinor != 0) {
      AppVerMinor = other.AppVerMinor;
    }
    if (other.AppVerRevision != 0) {
      AppVerRevision = other.AppVerRevision;
    }
    if (other.UpdaterVerMajor != 0) {
      UpdaterVerMajor = other.UpdaterVerMajor;
    }
    if (other.UpdaterVerMinor != 0) {
      UpdaterVerMinor = other.UpdaterVerMinor;
    }
    if (other.UpdaterVerRevision != 0) {
      UpdaterVerRevision = other.UpdaterVerRevision;
    }
    if (other.TuVerMajor != 0) {
      TuVerMajor = other.TuVerMajor;
    }
    if (other.TuVerMinor != 0) {
      TuVerMinor = other.TuVerMinor;
    }
    if (other.TuVerRevision != 0) {
      TuVerRevision = other.TuVerRevision;
    }
    if (other.OsBuildDate != 0) {
      OsBuildDate = other.OsBuildDate;
    }
    if (other.RecoveryOsBuildDate != 0) {
      RecoveryOsBuildDate = other.RecoveryOsBuildDate;
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 8: {
          Serialno = input.ReadUInt32();
          break;
        }
        case 18: {
          // ReadString reads a length prefix and decodes that many bytes as UTF-8.
          Hostname = input.ReadString();
          break;
        }
        case 24: {
          Csd = input.ReadUInt32();
          break;
        }
        case 32: {
          AppVerMajor = input.ReadUInt32();
          break;
        }
        case 40: {
          AppVerMinor = input.ReadUInt32();
          break;
        }
        case 48: {
          AppVerRevision = input.ReadUInt32();
          break;
        }
        case 56: {
          UpdaterVerMajor = input.ReadUInt32();
          break;
        }
        case 64: {
          UpdaterVerMinor = input.ReadUInt32();
          break;
        }
        case 72: {
          UpdaterVerRevision = input.ReadUInt32();
          break;
        }
        case 80: {
          TuVerMajor = input.ReadUInt32();
          break;
        }
        case 88: {
          TuVerMinor = input.ReadUInt32();
          break;
        }
        case 96: {
          TuVerRevision = input.ReadUInt32();
          break;
        }
        case 104: {
          OsBuildDate = input.ReadUInt32();
          break;
        }
        case 112: {
          // Field 14 is the highest case; any higher field number falls to the default branch and
          // is kept.
          RecoveryOsBuildDate = input.ReadUInt32();
          break;
        }
      }
    }
  }

}

/// <summary>
/// Message with Filename and Md5 strings, a HasMore flag, uint Offset and Size, and a Data byte
/// string. Tags follow field × 8 + wire type: Filename 10, Md5 18, HasMore 24, Offset 32, Size 40,
/// Data 6 × 8 + 2 = 50.
/// </summary>
public sealed class SendFile : pb::IMessage<SendFile>
{
  private static readonly pb::MessageParser<SendFile> _parser = new pb::MessageParser<SendFile>(() => new SendFile());
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pb::MessageParser<SendFile> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pbr::MessageDescriptor Descriptor {
    get { return global::Updater.UpdaterReflection.Descriptor.MessageTypes[4]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public SendFile() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public SendFile(SendFile other) : this() {
    filename_ = other.filename_;
    md5_ = other.md5_;
    hasMore_ = other.hasMore_;
    offset_ = other.offset_;
    size_ = other.size_;
    // ByteString is immutable in Google.Protobuf, so the copy can share the same Data instance.
    data_ = other.data_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public SendFile Clone() {
    return new SendFile(this);
  }

  /// <summary>Field number for the "filename" field.</summary>
  public const int FilenameFieldNumber = 1;
  private string filename_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public string Filename {
    get { return filename_; }
    set {
      filename_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "md5" field.</summary>
  public const int Md5FieldNumber = 2;
  private string md5_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public string Md5 {
    get { return md5_; }
    set {
      md5_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "hasMore" field.</summary>
  public const int HasMoreFieldNumber = 3;
  private bool hasMore_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public bool HasMore {
    get { return hasMore_; }
    set {
      hasMore_ = value;
    }
  }

  /// <summary>Field number for the "offset" field.</summary>
  public const int OffsetFieldNumber = 4;
  private uint offset_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public uint Offset {
    get { return offset_; }
    set {
      offset_ = value;
    }
  }

  /// <summary>Field number for the "size" field.</summary>
  public const int SizeFieldNumber = 5;
  /// <summary>
  /// Size is an independent uint; nothing in this class ties it to Data.Length or to Offset.
  /// </summary>
  private uint size_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public uint Size {
    get { return size_; }
    set {
      size_ = value;
    }
  }

  /// <summary>Field number for the "data" field.</summary>
  public const int DataFieldNumber = 6;
  /// <summary>
  /// Starts as ByteString.Empty rather than null, and the setter refuses null, so Data.Length can
  /// be read without a null test; length 0 means the field is not written.
  /// </summary>
  private pb::ByteString data_ = pb::ByteString.Empty;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public pb::ByteString Data {
    get { return data_; }
    set {
      data_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override bool Equals(object other) {
    return Equals(other as SendFile);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public bool Equals(SendFile other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (Filename != other.Filename) return false;
    if (Md5 != other.Md5) return false;
    if (HasMore != other.HasMore) return false;
    if (Offset != other.Offset) return false;
    if (Size != other.Size) return false;
    // ByteString overloads != to compare content, so two messages holding equal bytes in different
    // instances are equal.
    if (Data != other.Data) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override int GetHashCode() {
    int hash = 1;
    if (Filename.Length != 0) hash ^= Filename.GetHashCode();
    if (Md5.Length != 0) hash ^= Md5.GetHashCode();
    if (HasMore != false) hash ^= HasMore.GetHashCode();
    if (Offset != 0) hash ^= Offset.GetHashCode();
    if (Size != 0) hash ^= Size.GetHashCode();
    if (Data.Length != 0) hash ^= Data.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void WriteTo(pb::CodedOutputStream output) {
    if (Filename.Length != 0) {
      output.WriteRawTag(10);
      output.WriteString(Filename);
    }
    if (Md5.Length != 0) {
      output.WriteRawTag(18);
      output.WriteString(Md5);
    }
    // false is the default bool and is not written; true costs 2 bytes, tag 24 then value 1.
    if (HasMore != false) {
      output.WriteRawTag(24);
      output.WriteBool(HasMore);
    }
    if (Offset != 0) {
      output.WriteRawTag(32);
      output.WriteUInt32(Offset);
    }
    if (Size != 0) {
      output.WriteRawTag(40);
      output.WriteUInt32(Size);
    }
    if (Data.Length != 0) {
      output.WriteRawTag(50);
      // WriteBytes writes Data's length as a varint and then the raw bytes.
      output.WriteBytes(Data);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int CalculateSize() {
    int size = 0;
    if (Filename.Length != 0) {
      // A 12-character ASCII Filename adds 1 + 1 + 12 = 14; for non-ASCII names the count is UTF-8
      // bytes, not characters.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Filename);
    }
    if (Md5.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Md5);
    }
    if (HasMore != false) {
      size += 1 + 1;
    }
    if (Offset != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Offset);
    }
    if (Size != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Size);
    }
    if (Data.Length != 0) {
      // ComputeBytesSize counts the length prefix and the bytes: a 200-byte Data needs a 2-byte
      // length because 200 > 127, so it adds 1 + 2 + 200 = 203.
      size += 1 + pb::CodedOutputStream.ComputeBytesSize(Data);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(SendFile other) {
    if (other == null) {
      return;
    }
    if (other.Filename.Length != 0) {
      Filename = other.Filename;
    }
    if (other.Md5.Length != 0) {
      Md5 = other.Md5;
    }
    // A merge can set HasMore to true but never back to false, since false in other is skipped.
    if (other.HasMore != false) {
      HasMore = other.HasMore;
    }
    if (other.Offset != 0) {
      Offset = other.Offset;
    }
    if (other.Size != 0) {
      Size = other.Size;
    }
    if (other.Data.Length != 0) {
      Data = other.Data;
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 10: {
          Filename = input.ReadString();
          break;
        }
        case 18: {
          Md5 = input.ReadString();
          break;
        }
        case 24: {
          HasMore = input.ReadBool();
          break;
        }
        case 32: {
          Offset = input.ReadUInt32();
          break;
        }
        case 40: {
          Size = input.ReadUInt32();
          break;
        }
        case 50: {
          // A second tag 50 in the same input replaces Data rather than appending to it.
          Data = input.ReadBytes();
          break;
        }
      }
    }
  }

}

/// <summary>
/// Empty request that CmdHandlerProtoBuf.StartUpdate sends before waiting up to UPDATE_TIMEOUT_SECS
/// × 1000 ms, 300 × 1000 = 300000 ms with the field's initial value, for a reply. Any decoded
/// message other than an RPCError counts as that reply, since the wait is typed as IMessage.
/// </summary>
public sealed class StartUpdate : pb::IMessage<StartUpdate>
{
  private static readonly pb::MessageParser<StartUpdate> _parser = new pb::MessageParser<StartUpdate>(() => new StartUpdate());
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pb::MessageParser<StartUpdate> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pbr::MessageDescriptor Descriptor {
    get { return global::Updater.UpdaterReflection.Descriptor.MessageTypes[5]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public StartUpdate() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public StartUpdate(StartUpdate other) : this() {
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public StartUpdate Clone() {
    return new StartUpdate(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override bool Equals(object other) {
    return Equals(other as StartUpdate);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public bool Equals(StartUpdate other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override int GetHashCode() {
    int hash = 1;
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void WriteTo(pb::CodedOutputStream output) {
    // Writes only unknown fields, so a new StartUpdate body is empty and its frame carries just
    // header, type name and end byte.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int CalculateSize() {
    int size = 0;
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(StartUpdate other) {
    if (other == null) {
      return;
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Any tag read here is kept as unknown and goes back out unchanged in WriteTo.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
      }
    }
  }

}

/// <summary>
/// Request with no declared fields; like StartUpdate it is told apart only by the type name in the
/// frame header, since its body is empty.
/// </summary>
public sealed class GetStatus : pb::IMessage<GetStatus>
{
  private static readonly pb::MessageParser<GetStatus> _parser = new pb::MessageParser<GetStatus>(() => new GetStatus());
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pb::MessageParser<GetStatus> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pbr::MessageDescriptor Descriptor {
    get { return global::Updater.UpdaterReflection.Descriptor.MessageTypes[6]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public GetStatus() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public GetStatus(GetStatus other) : this() {
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public GetStatus Clone() {
    return new GetStatus(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override bool Equals(object other) {
    return Equals(other as GetStatus);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public bool Equals(GetStatus other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override int GetHashCode() {
    int hash = 1;
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void WriteTo(pb::CodedOutputStream output) {
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int CalculateSize() {
    int size = 0;
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(GetStatus other) {
    if (other == null) {
      return;
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
      }
    }
  }

}

/// <summary>
/// Three flags, MscConnected, UpdateReady and LowBattery, as varint bools with tags 8, 16 and 24
/// (field × 8). It is also embedded as field 1 of EvtStatusChanged, where its bytes sit behind a
/// length prefix.
/// </summary>
public sealed class RespStatus : pb::IMessage<RespStatus>
{
  private static readonly pb::MessageParser<RespStatus> _parser = new pb::MessageParser<RespStatus>(() => new RespStatus());
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pb::MessageParser<RespStatus> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pbr::MessageDescriptor Descriptor {
    get { return global::Updater.UpdaterReflection.Descriptor.MessageTypes[7]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public RespStatus() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public RespStatus(RespStatus other) : this() {
    mscConnected_ = other.mscConnected_;
    updateReady_ = other.updateReady_;
    lowBattery_ = other.lowBattery_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public RespStatus Clone() {
    return new RespStatus(this);
  }

  /// <summary>Field number for the "msc_connected" field.</summary>
  public const int MscConnectedFieldNumber = 1;
  private bool mscConnected_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public bool MscConnected {
    get { return mscConnected_; }
    set {
      mscConnected_ = value;
    }
  }

  /// <summary>Field number for the "update_ready" field.</summary>
  public const int UpdateReadyFieldNumber = 2;
  private bool updateReady_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public bool UpdateReady {
    get { return updateReady_; }
    set {
      updateReady_ = value;
    }
  }

  /// <summary>Field number for the "low_battery" field.</summary>
  public const int LowBatteryFieldNumber = 3;
  private bool lowBattery_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public bool LowBattery {
    get { return lowBattery_; }
    set {
      lowBattery_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override bool Equals(object other) {
    return Equals(other as RespStatus);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public bool Equals(RespStatus other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (MscConnected != other.MscConnected) return false;
    if (UpdateReady != other.UpdateReady) return false;
    if (LowBattery != other.LowBattery) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override int GetHashCode() {
    int hash = 1;
    // Only true flags enter the hash, so an all-false status with no unknown fields hashes to 1.
    if (MscConnected != false) hash ^= MscConnected.GetHashCode();
    if (UpdateReady != false) hash ^= UpdateReady.GetHashCode();
    if (LowBattery != false) hash ^= LowBattery.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void WriteTo(pb::CodedOutputStream output) {
    if (MscConnected != false) {
      output.WriteRawTag(8);
      // WriteBool writes 1 for true; false never reaches this call because of the check above.
      output.WriteBool(MscConnected);
    }
    if (UpdateReady != false) {
      output.WriteRawTag(16);
      output.WriteBool(UpdateReady);
    }
    if (LowBattery != false) {
      output.WriteRawTag(24);
      output.WriteBool(LowBattery);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int CalculateSize() {
    int size = 0;
    if (MscConnected != false) {
      // Each set flag costs a tag byte and a value byte: all three true gives 6 bytes, all false
      // gives 0.
      size += 1 + 1;
    }
    if (UpdateReady != false) {
      size += 1 + 1;
    }
    if (LowBattery != false) {
      size += 1 + 1;
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(RespStatus other) {
    if (other == null) {
      return;
    }
    // A false flag in other cannot clear a true flag here, so merging only ever turns flags on.
    if (other.MscConnected != false) {
      MscConnected = other.MscConnected;
    }
    if (other.UpdateReady != false) {
      UpdateReady = other.UpdateReady;
    }
    if (other.LowBattery != false) {
      LowBattery = other.LowBattery;
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 8: {
          MscConnected = input.ReadBool();
          break;
        }
        case 16: {
          UpdateReady = input.ReadBool();
          break;
        }
        case 24: {
          LowBattery = input.ReadBool();
          break;
        }
      }
    }
  }

}

/// <summary>
/// Request with no fields; its body is empty and the type name in the frame header is the whole
/// message.
/// </summary>
public sealed class ShutdownReq : pb::IMessage<ShutdownReq>
{
  private static readonly pb::MessageParser<ShutdownReq> _parser = new pb::MessageParser<ShutdownReq>(() => new ShutdownReq());
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pb::MessageParser<ShutdownReq> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pbr::MessageDescriptor Descriptor {
    get { return global::Updater.UpdaterReflection.Descriptor.MessageTypes[8]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public ShutdownReq() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public ShutdownReq(ShutdownReq other) : this() {
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public ShutdownReq Clone() {
    return new ShutdownReq(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override bool Equals(object other) {
    return Equals(other as ShutdownReq);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public bool Equals(ShutdownReq other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override int GetHashCode() {
    int hash = 1;
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void WriteTo(pb::CodedOutputStream output) {
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int CalculateSize() {
    int size = 0;
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(ShutdownReq other) {
    if (other == null) {
      return;
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
      }
    }
  }

}

/// <summary>
/// Event wrapping a RespStatus as field 1 (tag 10, a nested message behind a length prefix). A null
/// Status means absent and writes nothing; an all-false Status is still present and writes tag 10
/// with length 0, two bytes in all.
/// </summary>
public sealed class EvtStatusChanged : pb::IMessage<EvtStatusChanged>
{
  private static readonly pb::MessageParser<EvtStatusChanged> _parser = new pb::MessageParser<EvtStatusChanged>(() => new EvtStatusChanged());
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pb::MessageParser<EvtStatusChanged> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pbr::MessageDescriptor Descriptor {
    get { return global::Updater.UpdaterReflection.Descriptor.MessageTypes[9]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public EvtStatusChanged() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public EvtStatusChanged(EvtStatusChanged other) : this() {
    // Unlike the scalar fields elsewhere, the nested RespStatus is cloned, so changing one copy's
    // Status leaves the other unchanged; null stays null.
    status_ = other.status_ != null ? other.status_.Clone() : null;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public EvtStatusChanged Clone() {
    return new EvtStatusChanged(this);
  }

  /// <summary>Field number for the "status" field.</summary>
  public const int StatusFieldNumber = 1;
  /// <summary>
  /// The setter has no null check: null is a valid value here and marks the field absent.
  /// </summary>
  private global::Updater.RespStatus status_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public global::Updater.RespStatus Status {
    get { return status_; }
    set {
      status_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override bool Equals(object other) {
    return Equals(other as EvtStatusChanged);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public bool Equals(EvtStatusChanged other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // object.Equals handles null on either side and otherwise calls RespStatus.Equals, comparing
    // the nested flags.
    if (!object.Equals(Status, other.Status)) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override int GetHashCode() {
    int hash = 1;
    // An all-false Status with no unknown fields has hash 1, so it turns this hash from 1 into 1 ^
    // 1 = 0, while a null Status leaves it at 1.
    if (status_ != null) hash ^= Status.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void WriteTo(pb::CodedOutputStream output) {
    if (status_ != null) {
      output.WriteRawTag(10);
      // WriteMessage writes the nested size as a varint, then the RespStatus bytes.
      output.WriteMessage(Status);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int CalculateSize() {
    int size = 0;
    if (status_ != null) {
      // Tag byte + nested length prefix + nested body: an all-true status adds 1 + 1 + 6 = 8.
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(Status);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(EvtStatusChanged other) {
    if (other == null) {
      return;
    }
    // Merges into the existing Status, creating one first if needed, rather than replacing it, so
    // a flag set on either side ends up set.
    if (other.status_ != null) {
      if (status_ == null) {
        Status = new global::Updater.RespStatus();
      }
      Status.MergeFrom(other.Status);
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 10: {
          // ReadMessage fills the existing Status, so two tag 10 entries in one input combine
          // their flags instead of the later one winning.
          if (status_ == null) {
            Status = new global::Updater.RespStatus();
          }
          input.ReadMessage(Status);
          break;
        }
      }
    }
  }

}

/// <summary>
/// Event types
/// </summary>
public sealed class EvtUpdateInProgress : pb::IMessage<EvtUpdateInProgress>
{
  /// <summary>
  /// ProtoBuf.Parser uses this through the static Parser property when a frame carries this class's
  /// name; CmdHandlerProtoBuf.RxEventHandler then raises UpdateInProgress with the decoded message,
  /// once ListenToUpdateEvents has attached it.
  /// </summary>
  private static readonly pb::MessageParser<EvtUpdateInProgress> _parser = new pb::MessageParser<EvtUpdateInProgress>(() => new EvtUpdateInProgress());
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pb::MessageParser<EvtUpdateInProgress> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pbr::MessageDescriptor Descriptor {
    get { return global::Updater.UpdaterReflection.Descriptor.MessageTypes[10]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public EvtUpdateInProgress() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public EvtUpdateInProgress(EvtUpdateInProgress other) : this() {
    progress_ = other.progress_;
    type_ = other.type_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public EvtUpdateInProgress Clone() {
    return new EvtUpdateInProgress(this);
  }

  /// <summary>Field number for the "progress" field.</summary>
  public const int ProgressFieldNumber = 1;
  /// <summary>
  /// Progress is a uint varint, tag 8; its default 0 is not written, so a report of 0 with an empty
  /// Type arrives as an empty body.
  /// </summary>
  private uint progress_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public uint Progress {
    get { return progress_; }
    set {
      progress_ = value;
    }
  }

  /// <summary>Field number for the "type" field.</summary>
  public const int TypeFieldNumber = 2;
  private string type_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public string Type {
    get { return type_; }
    set {
      type_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override bool Equals(object other) {
    return Equals(other as EvtUpdateInProgress);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public bool Equals(EvtUpdateInProgress other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (Progress != other.Progress) return false;
    if (Type != other.Type) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override int GetHashCode() {
    int hash = 1;
    if (Progress != 0) hash ^= Progress.GetHashCode();
    if (Type.Length != 0) hash ^= Type.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void WriteTo(pb::CodedOutputStream output) {
    if (Progress != 0) {
      output.WriteRawTag(8);
      output.WriteUInt32(Progress);
    }
    if (Type.Length != 0) {
      output.WriteRawTag(18);
      output.WriteString(Type);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int CalculateSize() {
    int size = 0;
    if (Progress != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Progress);
    }
    if (Type.Length != 0) {
      // A Type of 8 ASCII characters adds 1 + 1 + 8 = 10 bytes; Progress 50 adds 1 + 1 = 2.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Type);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(EvtUpdateInProgress other) {
    if (other == null) {
      return;
    }
    // A merge copies Progress only when non-zero, so it cannot move Progress back to 0.
    if (other.Progress != 0) {
      Progress = other.Progress;
    }
    if (other.Type.Length != 0) {
      Type = other.Type;
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 8: {
          Progress = input.ReadUInt32();
          break;
        }
        case 18: {
          Type = input.ReadString();
          break;
        }
      }
    }
  }
}

/// <summary>
/// Event update result, maybe more will be added later
/// </summary>
public sealed class EvtUpdateResult : pb::IMessage<EvtUpdateResult>
{
  /// <summary>
  /// Decoded the same way as EvtUpdateInProgress; CmdHandlerProtoBuf raises UpdateCompleted with
  /// it. Result is an enum varint (tag 8), ErrMsg a string (tag 18) and Reboot a bool (tag 24).
  /// </summary>
  private static readonly pb::MessageParser<EvtUpdateResult> _parser = new pb::MessageParser<EvtUpdateResult>(() => new EvtUpdateResult());
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pb::MessageParser<EvtUpdateResult> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pbr::MessageDescriptor Descriptor {
    get { return global::Updater.UpdaterReflection.Descriptor.MessageTypes[11]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public EvtUpdateResult() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public EvtUpdateResult(EvtUpdateResult other) : this() {
    result_ = other.result_;
    errMsg_ = other.errMsg_;
    reboot_ = other.reboot_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public EvtUpdateResult Clone() {
    return new EvtUpdateResult(this);
  }

  /// <summary>Field number for the "result" field.</summary>
  public const int ResultFieldNumber = 1;
  /// <summary>
  /// Defaults to UpdresSuccess (0); a successful result with an empty ErrMsg and Reboot false
  /// encodes to zero bytes.
  /// </summary>
  private global::Updater.UpdateResult result_ = global::Updater.UpdateResult.UpdresSuccess;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public global::Updater.UpdateResult Result {
    get { return result_; }
    set {
      result_ = value;
    }
  }

  /// <summary>Field number for the "err_msg" field.</summary>
  public const int ErrMsgFieldNumber = 2;
  private string errMsg_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public string ErrMsg {
    get { return errMsg_; }
    set {
      errMsg_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "reboot" field.</summary>
  public const int RebootFieldNumber = 3;
  private bool reboot_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public bool Reboot {
    get { return reboot_; }
    set {
      reboot_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override bool Equals(object other) {
    return Equals(other as EvtUpdateResult);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public bool Equals(EvtUpdateResult other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (Result != other.Result) return false;
    if (ErrMsg != other.ErrMsg) return false;
    if (Reboot != other.Reboot) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override int GetHashCode() {
    int hash = 1;
    // UpdresSuccess plays the role 0 does for other fields and is left out of the hash.
    if (Result != global::Updater.UpdateResult.UpdresSuccess) hash ^= Result.GetHashCode();
    if (ErrMsg.Length != 0) hash ^= ErrMsg.GetHashCode();
    if (Reboot != false) hash ^= Reboot.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void WriteTo(pb::CodedOutputStream output) {
    if (Result != global::Updater.UpdateResult.UpdresSuccess) {
      output.WriteRawTag(8);
      // Written as its int value: UpdresChksum goes out as tag 8 then varint 2, two bytes; the
      // OriginalName text is not sent.
      output.WriteEnum((int) Result);
    }
    if (ErrMsg.Length != 0) {
      output.WriteRawTag(18);
      output.WriteString(ErrMsg);
    }
    if (Reboot != false) {
      output.WriteRawTag(24);
      output.WriteBool(Reboot);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int CalculateSize() {
    int size = 0;
    if (Result != global::Updater.UpdateResult.UpdresSuccess) {
      // ComputeEnumSize sizes the int as a varint; each declared value, 0 to 4, fits in one byte,
      // so a failure result adds 2.
      size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Result);
    }
    if (ErrMsg.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(ErrMsg);
    }
    if (Reboot != false) {
      size += 1 + 1;
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(EvtUpdateResult other) {
    if (other == null) {
      return;
    }
    // Success in other is skipped, so a merge cannot replace a failure already held here with
    // success.
    if (other.Result != global::Updater.UpdateResult.UpdresSuccess) {
      Result = other.Result;
    }
    if (other.ErrMsg.Length != 0) {
      ErrMsg = other.ErrMsg;
    }
    if (other.Reboot != false) {
      Reboot = other.Reboot;
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 8: {
          // Assigns the field directly from ReadEnum's int. C# lets any int convert to the enum,
          // so a number outside 0 to 4 is kept as is and matches none of the named members.
          result_ = (global::Updater.UpdateResult) input.ReadEnum();
          break;
        }
        case 18: {
          ErrMsg = input.ReadString();
          break;
        }
        case 24: {
          Reboot = input.ReadBool();
          break;
        }
      }
    }
  }
}

/// <summary>
/// Message with a Serialno and a Csd, both uint. Csd is field 2 here (tag 16) but field 3 in
/// RespInfoHwSw (tag 24), so each class must decode only its own body even though the field names
/// overlap.
/// </summary>
public sealed class SetDeviceData : pb::IMessage<SetDeviceData>
{
  private static readonly pb::MessageParser<SetDeviceData> _parser = new pb::MessageParser<SetDeviceData>(() => new SetDeviceData());
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pb::MessageParser<SetDeviceData> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pbr::MessageDescriptor Descriptor {
    get { return global::Updater.UpdaterReflection.Descriptor.MessageTypes[12]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public SetDeviceData() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public SetDeviceData(SetDeviceData other) : this() {
    serialno_ = other.serialno_;
    csd_ = other.csd_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public SetDeviceData Clone() {
    return new SetDeviceData(this);
  }

  /// <summary>Field number for the "serialno" field.</summary>
  public const int SerialnoFieldNumber = 1;
  private uint serialno_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public uint Serialno {
    get { return serialno_; }
    set {
      serialno_ = value;
    }
  }

  /// <summary>Field number for the "csd" field.</summary>
  public const int CsdFieldNumber = 2;
  private uint csd_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public uint Csd {
    get { return csd_; }
    set {
      csd_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override bool Equals(object other) {
    return Equals(other as SetDeviceData);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public bool Equals(SetDeviceData other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (Serialno != other.Serialno) return false;
    if (Csd != other.Csd) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override int GetHashCode() {
    int hash = 1;
    if (Serialno != 0) hash ^= Serialno.GetHashCode();
    if (Csd != 0) hash ^= Csd.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void WriteTo(pb::CodedOutputStream output) {
    if (Serialno != 0) {
      // Tags are field × 8 for varints: Serialno 8, Csd 16.
      output.WriteRawTag(8);
      output.WriteUInt32(Serialno);
    }
    if (Csd != 0) {
      output.WriteRawTag(16);
      output.WriteUInt32(Csd);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int CalculateSize() {
    int size = 0;
    if (Serialno != 0) {
      // Both zero gives size 0; Serialno 1 and Csd 1 give (1 + 1) + (1 + 1) = 4.
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Serialno);
    }
    if (Csd != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Csd);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(SetDeviceData other) {
    if (other == null) {
      return;
    }
    // Zero values in other leave the current values unchanged.
    if (other.Serialno != 0) {
      Serialno = other.Serialno;
    }
    if (other.Csd != 0) {
      Csd = other.Csd;
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 8: {
          // A repeated tag in one input keeps the last value read.
          Serialno = input.ReadUInt32();
          break;
        }
        case 16: {
          Csd = input.ReadUInt32();
          break;
        }
      }
    }
  }
}

#endregion

}

#endregion Designer generated code
