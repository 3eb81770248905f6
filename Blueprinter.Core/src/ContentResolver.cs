/*
 * Turns a shortcut into text by finding the template whose shortcut matches it. The template's
 * content is returned as it is, or, for a Reference template, the content is treated as a URL and
 * the downloaded string is returned.
 */
using Blueprinter.Core.Data;
using System;
using System.Threading.Tasks;
using System.Net;

namespace Blueprinter.Core
{
    public class ContentResolver
    {
        #region Fields
        private readonly IRepository<TemplateInfo> _repository;
        #endregion

        public ContentResolver(IRepository<TemplateInfo> templateRepository)
        {
            _repository = templateRepository;
        }

        #region Methods
        #region Public
        public async Task<string> FetchContentAsync(string shortcut)
        {
            // Shortcuts match ignoring case; a template with a null shortcut matches nothing.
            var template = _repository.Find(t => t.Shortcut != null && t.Shortcut.Equals(shortcut, StringComparison.InvariantCultureIgnoreCase));
            // An unmatched shortcut yields null instead of throwing.
            if (template == null)
            {
                return null;
            }

            var content = template.Content;

            // For Reference templates, Content holds the address to download instead of the text
            // itself.
            if (template.Type == TemplateType.Reference)
            {
                content = await FetchUrlAsync(content);
            }

            return content;
        }
        #endregion

        #region Private
        private async Task<string> FetchUrlAsync(string url)
        {
            // The client is disposed after each download, and any network failure propagates to
            // the caller.
            using (var client = new WebClient())
            {
                return await client.DownloadStringTaskAsync(url);
            }
        }
        #endregion
        #endregion
    }
}
