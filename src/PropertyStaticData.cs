/* Auto Generated, Do not modify it. */
using ProtoBuf;

/// <summary>
/// Wrapper for the constants asset.
/// </summary>
[ProtoContract]
public class PropertyStaticData
{
    [ProtoMember(1)] public ConstantsInfoStatic ConstantInfo;

    /// <summary>
    /// Must run before any ConstantsInfoStatic property is read.
    /// </summary>
    public void Init()
    {
        ConstantInfo.Init();
    }
}
