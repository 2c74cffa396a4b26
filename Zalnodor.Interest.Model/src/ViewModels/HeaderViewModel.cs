/*
 * Header data: when the rates database was last updated, and the user name.
 */
using System;

namespace Zalnodor.Interest.Model.ViewModels
{
    public class HeaderViewModel : IViewModel
    {
        public DateTime? RatesDatabaseUpdatedAt { get; set; }
        public string UserName { get; set; }
    }
}
