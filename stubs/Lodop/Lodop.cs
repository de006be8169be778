// Stand-in for Interop.Lodop.dll, the interop assembly of the Lodop print control, which
// TellaRel.WxPrint.LodopPrint.Execute gives the compiler as the one reference of each print script.
// The scripts come from the server and none is in this repository, so nothing here calls a member of
// the control and the stand-in holds none: it lets that reference resolve, so a script compiles and runs.
namespace Lodop
{
}
