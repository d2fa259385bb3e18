/// <summary>
/// Three panels only declare an unused field of this type.
/// </summary>
public class Timer {
}
