/// <summary>
/// The material colours of a rim (tire) colour, as a body colour's.
/// </summary>
public class CarColorStock2 : CarColorStock
{
}
