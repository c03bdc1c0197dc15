/*
 * Registers AutoMapper maps from MessageAnalysis to RobotInfo and to ParamForMes, matching members
 * by name under AutoMapper's default conventions.
 */
using AutoMapper;
using DataCapture_MA;
using DataCapture_MA.Entity;
using DataCapture_MA.Model;

namespace DataCapture_MA.AutoMapperConfig
{
    public class MapperConfiguration:Profile
    {
        public MapperConfiguration()
        {
            CreateMap<MessageAnalysis, RobotInfo>();
            CreateMap<MessageAnalysis, ParamForMes>();
        }
    }
}
