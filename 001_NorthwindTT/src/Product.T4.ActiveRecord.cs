using System;
using SubSonic;

namespace NorthwindTT {

  /// <summary>
  /// Strongly-typed collection for the Product class.
  /// </summary>
  [Serializable]
  public class ProductCollection : ActiveList<Product, ProductCollection> {   
    /// <summary>
    /// A parameterless constructor allows the product list to be created empty before any records
    /// are loaded into it.
    /// </summary>
    public ProductCollection() {}
  }
}
