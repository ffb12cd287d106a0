#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Updater {

#region Enums
/// <summary>
/// Numeric values are the wire encoding, so existing numbers must not be reassigned; UpdresSuccess
/// is zero and is therefore the value when the field is absent.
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
/// Event types
/// </summary>
public sealed class EvtUpdateInProgress : pb::IMessage<EvtUpdateInProgress>
{
  /// <summary>
  /// One shared parser instance serves every lookup through the static Parser property, which the
  /// frame parser finds by reflection.
  /// </summary>
  private static readonly pb::MessageParser<EvtUpdateInProgress> _parser = new pb::MessageParser<EvtUpdateInProgress>(() => new EvtUpdateInProgress());
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pb::MessageParser<EvtUpdateInProgress> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pbr::MessageDescriptor Descriptor {
    // The index is the message's position in the file descriptor, so it must follow the order of
    // the message declarations.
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
    // Unknown fields are cloned so that a copy does not share the set with its source.
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public EvtUpdateInProgress Clone() {
    return new EvtUpdateInProgress(this);
  }

  /// <summary>Field number for the "progress" field.</summary>
  public const int ProgressFieldNumber = 1;
  /// <summary>
  /// Zero is the proto3 default and is never written, so a progress of zero cannot be told apart
  /// from an absent field.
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
      // Null is rejected, and an empty string is treated as unset when writing and merging.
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
    // Fields not known to this type also count toward equality, so two messages with the same
    // known values can still differ.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override int GetHashCode() {
    int hash = 1;
    // Default values are skipped, so a message holding only defaults hashes to 1.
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
      // Tag 8 is field 1 with wire type varint, and 18 is field 2 with wire type length-delimited.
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
      // Each field costs one tag byte plus its encoded size, for example progress 300 takes 1 + 2
      // = 3 bytes.
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Progress);
    }
    if (Type.Length != 0) {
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
    // A tag of zero marks the end of the input; tags this type does not know are kept rather than
    // dropped.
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
  /// Success is the default, so a success result is never put on the wire and reads back from an
  /// empty message.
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
      output.WriteEnum((int) Result);
    }
    if (ErrMsg.Length != 0) {
      output.WriteRawTag(18);
      output.WriteString(ErrMsg);
    }
    if (Reboot != false) {
      // Tag 24 is field 3 as a varint, and only true is written.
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
      size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Result);
    }
    if (ErrMsg.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(ErrMsg);
    }
    if (Reboot != false) {
      // One byte for the tag plus one byte for the bool value.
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
          // Enum values outside the declared set are stored as they are, without any check.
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
/// Both fields are unsigned varints, and zero means absent.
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
      output.WriteRawTag(8);
      output.WriteUInt32(Serialno);
    }
    if (Csd != 0) {
      // Tag 16 is field 2 as a varint.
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
