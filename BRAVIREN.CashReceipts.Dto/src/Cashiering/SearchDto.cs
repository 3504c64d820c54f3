using BRAVIREN.Shared.Dto;
using System;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class SearchDto : IDto
    {
        public SearchDto()
        {
        }

        public SearchDto(string criteria)
        {
            Criteria = criteria;
        }

        /// <summary>
        /// Initializes a new instance of the SearchDto class.
        /// </summary>
        /// <param name="criteria">
        /// The criteria to search for.
        /// </param>
        /// <param name="applicationId">
        /// Zero or more applications to search within.
        /// </param>
        public SearchDto(string criteria, string criteriaCategory, params int [] applicationId)
        {
            // With no application ids passed, params gives an empty array, matching the default
            // below.
            Criteria = criteria;
            ApplicationId = applicationId;
            CriteriaCategory = criteriaCategory;
        }

        /// <summary>
        /// Gets or sets the criteria to search for.
        /// </summary>
        public string Criteria
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the application identifier foreign key(s).
        /// </summary>
        public int [] ApplicationId { get; set; } = new int [] { };

        /// <summary>
        /// Gets or sets the criteria category to search for.
        /// </summary>
        public string CriteriaCategory
        {
            get;
            set;
        }
    }
}
