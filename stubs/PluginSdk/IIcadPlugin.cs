// Stand-in for the host's plug-in SDK: the interface a plug-in assembly implements.
namespace IntellicadDotNetSdk
{
    public interface IIcadPlugin
    {
    }
}
