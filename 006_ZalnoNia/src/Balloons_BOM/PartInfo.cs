using Teigha.DatabaseServices;

namespace Balloons_BOM
{
    /// <summary>
    /// One balloon's part data: the item number shown in the balloon, the quantity, description and
    /// material listed in the parts table, and the handle of the balloon it belongs to.
    /// </summary>
    public class PartInfo
    {
        public PartInfo(string itemNumber, Handle handle)
        {
            ItemNumber = itemNumber;
            Handle = handle;
        }

        public PartInfo(string itemNumber, double quantity, string description, string material, Handle handle)
            : this(itemNumber, handle)
        {
            Quantity = quantity;
            Description = description;
            Material = material;
        }

        public string ItemNumber { get; set; }
        public double Quantity { get; set; }
        public string Description { get; set; }
        public string Material { get; set; }
        public Handle Handle { get; set; }
    }
}
