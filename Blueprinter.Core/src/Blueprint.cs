/*
 * Root of a parsed tree: it owns itself, has no parent and is typed Project.
 */
using System;

namespace Blueprinter.Core
{
    public class Blueprint : BlueprintNode
    {
        #region Constructors
        public Blueprint(string name = "") : base(name)
        {
            OwnerBlueprint = this;
            ParentNode = null;
            Type = BlueprintNodeType.Project;
        }
        #endregion
    }
}
