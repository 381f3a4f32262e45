/*
 * Describes a worklist as written to JSON, with Newtonsoft attributes fixing the key names and
 * required keys, and data annotations declaring limits that apply only when a validator runs. The
 * initializers supply a default version, type, comment and an empty entry list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;
using WorkListTool.ViewModels.Items;

namespace WorkListTool.Models
{
    public class Worklist
    {
        [JsonProperty("creationDate")]
        [JsonRequired]
        public DateTime CreationDate { get; set; }

        /// <summary>
        /// The pattern takes one or two digits, a dot, then one or two digits, so "1.0" and "12.34"
        /// pass while "1.0.0" and "123.4" fail.
        /// </summary>
        [JsonProperty("version")]
        [JsonRequired]
        [RegularExpression("^\\d{1,2}\\.\\d{1,2}$", ErrorMessage = "Version must be in format XX.YY")]
        public string Version { get; set; } = "1.0";

        [JsonProperty("type")]
        [JsonRequired]
        [StringLength(255, MinimumLength = 1)]
        public string Type { get; set; } = "worklist";

        [JsonProperty("comment")]
        [StringLength(1024, MinimumLength = 1)]
        public string Comment { get; set; } = "Created by Ralsatra Companion App";

        [JsonProperty("entries")]
        [JsonRequired]
        [MinLength(1)]
        [MaxLength(16384)]
        public List<WorklistEntry> Entries { get; set; } = new List<WorklistEntry>();
    }
}
