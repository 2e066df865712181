// Stand-in for TypeSafe (TypeSafe): the sorting layer and layer records its generated SR classes hold.
namespace TypeSafe
{
    public sealed class SortingLayer
    {
        public readonly string name;
        public readonly int id;

        public SortingLayer(string name, int id)
        {
            this.name = name;
            this.id = id;
        }
    }

    public sealed class Layer
    {
        public readonly string name;
        public readonly int index;

        public Layer(string name, int index)
        {
            this.name = name;
            this.index = index;
        }
    }
}
