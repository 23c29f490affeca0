/*
 * An empty class whose only member is a parameterless constructor that does nothing.
 */
namespace Cyretix.DatabaseQuery
{
  class SideAandB
  {
    public SideAandB()
    {}
  }
}
