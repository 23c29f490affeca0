namespace Cyretix.DatabaseQuery
{
  /// <summary>
  /// Maps one genre value read from the data file to the value it is remapped to.
  /// </summary>
  public class GenreCrosswalk
  {
    /// <summary>
    /// The genre value in the data file
    /// </summary>
    public int GenreValue { get; set; }

    /// <summary>
    /// The value to remap the genre to
    /// </summary>
    public int MappedValue { get; set; }
  }
}
