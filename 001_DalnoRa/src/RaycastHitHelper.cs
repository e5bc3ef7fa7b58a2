/// <summary>
/// Kept by PreviewDrawer for the hits of its aim line.
/// </summary>
public class RaycastHitHelper
{
}
