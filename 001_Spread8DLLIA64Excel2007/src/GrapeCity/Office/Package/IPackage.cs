namespace GrapeCity.Office.Package
{
    /// <summary>A package whose parts can be asked for by name.</summary>
    internal interface IPackage
    {
        /// <summary>The part of that name, or null.</summary>
        object GetPart(string name);
    }
}
