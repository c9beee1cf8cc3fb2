using System.Collections.Generic;
using CoreFrameworkLibrary;
namespace ApplicationModel
{
    /// <summary>
    /// Container Collection
    /// </summary>
    public class ComponentContainerCollection : Dictionary<ComponentIdentifier,ComponentContainer>
    {
        /// <summary>
        /// Added Method for easy retrieval of a proper container
        /// instead of chaining the container object with methods.
        /// </summary>
        /// <param name="pieIdentifier">Component Identifier Path</param>
        /// <returns>Returns Component Container</returns>
        public ComponentContainer GetContainer(ComponentIdentifier pieIdentifier)
        {
            // Uses TryGetValue so a missing identifier returns null instead of throwing
            // KeyNotFoundException.
            ComponentContainer objComponentContainer = null;
            base.TryGetValue(pieIdentifier, out objComponentContainer);
            return objComponentContainer;
        }
    }
}
