/*
 * Persists a list of items as one XML document, reading the whole file on each query and rewriting
 * it on each save, so nothing is cached between calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace Blueprinter.Core.Data
{
    /// <summary>
    /// Keeps the whole list in one XML file; a missing file reads as an empty list.
    /// </summary>
    public class XmlRepository<T> : IRepository<T>
    {
        #region Fields
        private readonly string _file;
        private readonly XmlSerializer _serializer = new XmlSerializer(typeof(List<T>));
        #endregion

        #region Constructors
        public XmlRepository(string file)
        {
            _file = file;
        }
        #endregion

        #region Methods
        #region Public
        public T Find(Func<T, bool> predicate)
        {
            // Deserializes the whole file, then returns the first match, or default(T) when
            // nothing matches or the file is missing.
            return All().FirstOrDefault(predicate);
        }

        public List<T> All()
        {
            if (!File.Exists(_file))
            {
                return new List<T>();
            }

            using (var stream = File.OpenRead(_file))
            {
                return (List<T>)_serializer.Deserialize(stream);
            }
        }

        public void Save(IEnumerable<T> items)
        {
            // File.Create truncates any existing file; the items are copied into a List<T> because
            // the serializer was built for that type.
            using (var stream = File.Create(_file))
            {
                _serializer.Serialize(stream, items.ToList());
            }
        }
        #endregion
        #endregion
    }
}
