// A small working replacement for the XNAInterfaceComponents UI library, which no registry serves.
namespace XNAInterfaceComponents.Misc
{
    /// <summary>
    /// Space in pixels between a control's edges and its text.
    /// </summary>
    public class Padding
    {
        public int left, right, top, bottom;

        public Padding(int left, int right, int top, int bottom)
        {
            this.left = left;
            this.right = right;
            this.top = top;
            this.bottom = bottom;
        }
    }
}
