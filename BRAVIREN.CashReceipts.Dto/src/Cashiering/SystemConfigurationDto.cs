using BRAVIREN.Shared.Dto;
using System;
using System.ComponentModel.DataAnnotations;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    /// <summary>
    /// One keyed setting per tenant, with Value falling back to DefaultValue when read.
    /// </summary>
    public class SystemConfigurationDto : BaseDto, IDto
    {
        /// <summary>
        /// Gets or sets unique identifier for the System Configuration.  
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// Gets or sets tenant identifier foreign key.  
        /// </summary>
        public Guid TenantId { get; set; }

        /// <summary>
        /// Gets or sets config key.  
        /// </summary>
        [Required(ErrorMessage = "Required")]
        [MaxLength(100, ErrorMessage = "StringMaxLength")]
        public string ConfigKey { get; set; }
        /// <summary>
        /// Gets or sets value.  
        /// </summary>
        [MaxLength(200, ErrorMessage = "StringMaxLength")]
        public string Value { get; set; }

        /// <summary>
        /// Gets or sets default value.  
        /// </summary>
        [MaxLength(200, ErrorMessage = "StringMaxLength")]
        public string DefaultValue { get; set; }

        /// <summary>
        /// Gets or sets data type.  
        /// </summary>
        [MaxLength(20, ErrorMessage = "StringMaxLength")]
        public string DataType { get; set; }

        /// <summary>
        /// Gets or sets the control type.  
        /// </summary>
        [MaxLength(20, ErrorMessage = "StringMaxLength")]
        public string ControlType { get; set; }

        /// <summary>
        /// Gets or sets the service name.  
        /// </summary>
        [MaxLength(100, ErrorMessage = "StringMaxLength")]
        public string ServiceName { get; set; }

        /// <summary>
        /// Gets or sets the Display In SysAdmin Config Screen  
        /// </summary>
        public bool? DisplayInSysAdmin { get; set; }

        /// <summary>
        /// Gets or sets the read only  
        /// </summary>
        public bool ReadOnly { get; set; }

        /// <summary>
        /// Gets corresponding system configuration value, return DefaultValue if Value not set
        /// </summary>
        /// <returns></returns>
        public string GetValue()
        {
            // An empty Value counts as unset, so an empty string can never override the default; a
            // null default is returned as is.
            if (!String.IsNullOrEmpty(this.Value))
                return this.Value;
            else
                return this.DefaultValue;
        }
    }
}
