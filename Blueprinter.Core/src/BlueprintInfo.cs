/*
 * Plain data record holding an id, a name, blueprint text and a last-modified time.
 */
using System;

namespace Blueprinter.Core
{
    public class BlueprintInfo
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string Blueprint { get; set; }
        public DateTime LastModified { get; set; }
    }
}
