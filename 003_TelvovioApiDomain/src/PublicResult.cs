/*
 * Holds one call's outcome as plain data: a success flag, a code, a message and a list of strings.
 * XmlSerializer binds each to its same-named element through XmlElement attributes, and each
 * property only reads and writes its private backing field.
 */
using System;
using System.Xml.Serialization;
using System.Xml;
using System.Collections.Generic;

namespace Telvovio.Api.Domain
{
    /// <summary>
    /// PublicResult Data Structure.
    /// </summary>
    [Serializable]
    public class PublicResult : JdObject
    {

        /// <summary>
        /// Defaults to false, so XML with no success element reads as not successful.
        /// </summary>
        private bool successValue;
        ///<summary>
        ///是否成功
        ///</summary>
        [XmlElement("success")]
        public bool success
        {
            get
            {
                return this.successValue;
            }
            set
            {
                this.successValue = value;
            }
        }
        private string codeValue;
        ///<summary>
        ///返回编码
        ///</summary>
        [XmlElement("code")]
        public string code
        {
            get
            {
                return this.codeValue;
            }
            set
            {
                this.codeValue = value;
            }
        }
        private string msgValue;
        ///<summary>
        ///描述
        ///</summary>
        [XmlElement("msg")]
        public string msg
        {
            get
            {
                return this.msgValue;
            }
            set
            {
                this.msgValue = value;
            }
        }
        /// <summary>
        /// Starts null. With XmlElement on a list, each entry is its own repeated charges element
        /// with no wrapper, so a null or empty list writes no charges element.
        /// </summary>
        private List<string> chargesValue;
        ///<summary>
        ///扩展属性
        ///</summary>
        [XmlElement("charges")]
        public List<string> charges
        {
            get
            {
                return this.chargesValue;
            }
            set
            {
                this.chargesValue = value;
            }
        }
    }
}
