// Stand-in for the namespace of an absent suite assembly that 066's and 068's files import but
// take no type from. Compiled into those projects.
namespace Infragistics.Shared { }
