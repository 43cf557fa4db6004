/*
 * Checks a file against its XSD schema. A region-specific handler is reached through reflection:
 * the first two characters of the city code choose the handler's target. A JSON description of the
 * project is sent to it to obtain a schema code or a version string. CheckXSDIsOk fetches the
 * schema code, runs XSDCheckHelper.ChecXSD, and builds a message only on failure. The constructor
 * resets bootstrapper state before storing its arguments, so every new instance triggers that
 * reset.
 */
using System.IO;
using System.Runtime.CompilerServices;
using Alvorio.XSDHelper.Bizlogic;
using Newtonsoft.Json;

namespace Alvorio.XSDHelper
{
    public class XSDCommonHelper
    {
        /// <summary>
        /// Created in the constructor and shared by both reflective lookups; neither lookup works
        /// on an instance whose constructor has not run.
        /// </summary>
        ReflectionFunction rf;
        
        private string _qdFilePath;
        private string _cityCode;
        private string _areaCode;
        private string _projectType;
        private string _qdType;
        private string _xsdCheckPath;
        /// <summary>
        /// Only RequireQDXSDCode sends this flag; RequireQDVersion leaves IsZLGL at the ProjectJson
        /// default.
        /// </summary>
        private bool _isZLGL;

        public XSDCommonHelper(string qdFilePath, string areaCode, string cityCode, string projectType, string qdType,string xsdCHeckPath,bool isZLGL=false)
        {
            // Called before any field is assigned; it goes through the static Bootstrapper
            // instance, so its effect is not limited to this object.
            ResetSharedState();
            _qdFilePath = qdFilePath;
            rf = new ReflectionFunction();
            _areaCode = areaCode;
            _cityCode = cityCode;
            _projectType = projectType;
            _qdType = qdType;
            _xsdCheckPath = xsdCHeckPath;
            _isZLGL = isZLGL;
        }

        /// <summary>
        /// Returns an empty string when the check passes. On failure, one of three texts is chosen
        /// by _qdType and the common suffix is always appended. If _qdType matches none of the
        /// three, only the suffix is returned.
        /// </summary>
        public string CheckXSDIsOk()
        {
        	string msg = "";
            // The schema code is fetched afresh on every call, so each check performs one
            // reflective call before validation.
            string _qdTypes = RequireQDXSDCode();
            if (!XSDCheckHelper.ChecXSD(_areaCode, _qdFilePath, _qdType, _qdTypes, _cityCode, _xsdCheckPath, _projectType))
            {
                if (_qdType == StringResources.QdResourceStrings.ZZjUuhaX4(0))
                {
                    msg = StringResources.QdResourceStrings.ZZjUuhaX4(18);
                }
                else if (_qdType == StringResources.QdResourceStrings.ZZjUuhaX4(6))
                {
                    msg = StringResources.QdResourceStrings.ZZjUuhaX4(34);
                }
                else if (_qdType == StringResources.QdResourceStrings.ZZjUuhaX4(12))
                {
                    msg = StringResources.QdResourceStrings.ZZjUuhaX4(50);
                }
                msg = msg + StringResources.QdResourceStrings.ZZjUuhaX4(68);
            }
            return msg;
        }

        /// <summary>
        /// Builds the same payload as RequireQDXSDCode except for IsZLGL, and invokes a different
        /// member on the handler chosen by city code.
        /// </summary>
        public string RequireQDVersion()
        {
            ProjectJson pj = new ProjectJson();
            pj.QDAreaCode = _areaCode;
            pj.QDFilePath = _qdFilePath;
            pj.QDProjectType = _projectType;
            // Path.GetExtension keeps the leading dot, so "plan.xml" gives ".xml". A path without
            // an extension gives an empty string.
            pj.QDExtension = Path.GetExtension(_qdFilePath);
            string jsonStr = JsonConvert.SerializeObject(pj);
            return rf.GetInvokeMethod(GetXSDAreaCode(_cityCode), 
                                      StringResources.QdResourceStrings.ZZjUuhaX4(94), jsonStr);
        }

        public string RequireQDXSDCode()
        {
            ProjectJson pj = new ProjectJson();
            pj.QDAreaCode = _areaCode;
            pj.QDFilePath = _qdFilePath;
            pj.QDProjectType = _projectType;
            pj.QDExtension = Path.GetExtension(_qdFilePath);
            pj.IsZLGL = _isZLGL;
            string jsonStr = JsonConvert.SerializeObject(pj);
            return rf.GetInvokeMethod(GetXSDAreaCode(_cityCode), 
                                      StringResources.QdResourceStrings.ZZjUuhaX4(122), jsonStr);
        }


        /// <summary>
        /// Compares only the first two characters, so two city codes with the same prefix map to
        /// the same result. Substring throws if cityCode is null or shorter than two characters.
        /// The checks run in order and the first match wins. An unmatched prefix returns "", and
        /// the callers pass that on to GetInvokeMethod unchanged.
        /// </summary>
        public string GetXSDAreaCode(string cityCode)
        {
            var cityPreCode = cityCode.Substring(0, 2);
            if (cityPreCode == StringResources.QdResourceStrings.ZZjUuhaX4(146))
            {
                return StringResources.QdResourceStrings.ZZjUuhaX4(218);
            }
            if (cityPreCode == StringResources.QdResourceStrings.ZZjUuhaX4(154))
            {
                return StringResources.QdResourceStrings.ZZjUuhaX4(236);
            }
            if (cityPreCode == StringResources.QdResourceStrings.ZZjUuhaX4(162))
            {
                return StringResources.QdResourceStrings.ZZjUuhaX4(260);
            }
            if (cityPreCode == StringResources.QdResourceStrings.ZZjUuhaX4(170))
            {
                return StringResources.QdResourceStrings.ZZjUuhaX4(282);
            }
            if (cityPreCode == StringResources.QdResourceStrings.ZZjUuhaX4(178))
            {
                return StringResources.QdResourceStrings.ZZjUuhaX4(306);
            }
            if (cityPreCode == StringResources.QdResourceStrings.ZZjUuhaX4(186))
            {
                return StringResources.QdResourceStrings.ZZjUuhaX4(324);
            }
            if (cityPreCode == StringResources.QdResourceStrings.ZZjUuhaX4(194))
            {
                return StringResources.QdResourceStrings.ZZjUuhaX4(346);
            }
            if (cityPreCode == StringResources.QdResourceStrings.ZZjUuhaX4(202))
            {
                return StringResources.QdResourceStrings.ZZjUuhaX4(368);
            }
            if (cityPreCode == StringResources.QdResourceStrings.ZZjUuhaX4(210))
            {
                return StringResources.QdResourceStrings.ZZjUuhaX4(390);
            }
            return "";
        }

        /// <summary>
        /// NoInlining keeps this as a separate call that the JIT will not fold into the
        /// constructor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResetSharedState()
        {
            Bootstrapper.Instance.UNSuVeJzn0sOX();
        }
    }
}
