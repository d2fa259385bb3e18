/// <summary>
/// The product that was granted.
/// </summary>
public class IAPEventArgs : System.EventArgs {
    public IAPEventArgs(string productId) {
        this.productId = productId;
    }

    public string productId { get; set; }
}
