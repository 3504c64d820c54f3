/*
 * Holds a card provider's name, capped at 30 characters, a required untyped Settings value that
 * CardProviderReferenceDto parses as JSON text, and an optional third-party pay configuration id.
 */
using BRAVIREN.Shared.Dto;
using System;
using System.ComponentModel.DataAnnotations;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class CreateCardProviderReferenceDto : BaseDtoV2
    {
        [Required(ErrorMessage = "NameRequired")]
        [MaxLength(30, ErrorMessage = "NameMaxLength")]
        public string ProviderName { get; set; }

        [Required(ErrorMessage = "Required")]
        [MaxLength(int.MaxValue)]
        public object Settings { get; set; }

        public Guid? ThirdPartyPayConfigurationId { get; set; }
    }
}
