using System;

namespace SFCore {
    public class Version {
        public Version() {
            this.Major = 0;
            this.Minor = 0;
            this.Revision = 0;
        }

        public Version(Version version) {
            this.Major    = version.Major;
            this.Minor    = version.Minor;
            this.Revision = version.Revision;
        }

        public Version(string version) {
            this.Parse(version);
        }
        
        public Version(decimal version) {
           this.Major = (int)version;
           this.Minor = (int)((version - (decimal)this.Major) * 100);
        }

        public int Major { get; protected internal set; }
        
        public int Minor { get; protected internal set; }
        
        public int Revision { get; protected internal set; }

        public decimal Number {
            get {
                return (decimal)(this.Major + (this.Minor%100)*0.01 + (this.Revision%100)*0.0001);
            }
        }

        public override string ToString() {
            if (this.Revision > 0) {
                return string.Format("{0}.{1}.{2}", this.Major, this.Minor, this.Revision);
            }
            return string.Format("{0}.{1}", this.Major, this.Minor);
        }

        public bool Parse(string version) {
            try {
                string[] split_version = version.Trim().Split('.');

                if (split_version.Length == 1) {
                    this.Minor = int.Parse(split_version[0]);
                    return true;
                }
                else if (split_version.Length == 2) {
                    this.Major = int.Parse(split_version[0]);
                    this.Minor = int.Parse(split_version[1]);
                    return true;
                }
                else if (split_version.Length >= 3) {
                    this.Major    = int.Parse(split_version[0]);
                    this.Minor    = int.Parse(split_version[1]);
                    this.Revision = int.Parse(split_version[2]);
                    return true;
                }
            }
            catch {}
            return false;
        }
    }
}
