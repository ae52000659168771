/*
 * Abstract Razor page model whose GET and POST handlers both call InitializeModel before rendering
 * the page, and subclasses may override either handler.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.RazorPages;

namespace GarteVia.Service.Pages.Models
{
    public abstract partial class BaseModel : PageModel
    {
        public virtual IActionResult OnGet()
        {
            InitializeModel();
            return Page();
        }
        
        public virtual IActionResult OnPost()
        {
            InitializeModel();
            return Page();
        }
    }
}
