/*
 * A value record pairing an object's name and integer id with a fider string.
 */
namespace Common
{
    public struct Objects
    {
        public string Name;
        public int Id;
        public string Fider;
    }
}
