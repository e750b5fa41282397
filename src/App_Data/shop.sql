-- 数据库结构与初始数据（SQLite，代替原SQL Server）
CREATE TABLE UserInfo(Uid INTEGER PRIMARY KEY, UserName TEXT, Upwd TEXT, HeadFlag TEXT, MemuRight TEXT DEFAULT '');
CREATE TABLE MenuInfo(Uid INTEGER PRIMARY KEY, MenuName TEXT, Url TEXT DEFAULT '', BackId INTEGER DEFAULT 0, Sort INTEGER DEFAULT 0);
CREATE TABLE BaseTable(Bid INTEGER PRIMARY KEY, BaseType TEXT, TypeName TEXT, BaseName TEXT, BaseNo TEXT, BaseMemo TEXT DEFAULT '', Sort INTEGER DEFAULT 10);
CREATE TABLE Message(Uid INTEGER PRIMARY KEY, MessBit INTEGER DEFAULT 0, UserId INTEGER DEFAULT 0, byMsId INTEGER DEFAULT 0, MessText TEXT, MessMail TEXT, MessTex TEXT, MessMob TEXT, MessQQ TEXT, MessSkype TEXT, MessMsn TEXT, MessContent TEXT, UserName TEXT, MessTime TEXT);
CREATE TABLE Fdqq(Uid INTEGER PRIMARY KEY, qqName TEXT, qqNo TEXT, stype INTEGER DEFAULT 0);
CREATE TABLE OnlinePay(Uid INTEGER PRIMARY KEY, payNo TEXT, payId TEXT, payPwd TEXT);
CREATE TABLE webBase(Uid INTEGER PRIMARY KEY, TempName TEXT, assembly TEXT DEFAULT '', IsAss BOOLEAN DEFAULT 0);
CREATE TABLE System_Var(Uid INTEGER PRIMARY KEY, VarCode TEXT, VarName TEXT, VarValue TEXT, ValueType TEXT, Choose_Value TEXT DEFAULT '');
CREATE TABLE Logs(Uid INTEGER PRIMARY KEY, UserId INTEGER, LogText TEXT, LogType INTEGER, LogTime DATETIME);

-- 菜单：三级，第三级是页面（网址相对admin/）
INSERT INTO MenuInfo(Uid, MenuName, Url, BackId, Sort) VALUES
(1, '系统设置', '', 0, 1),
(2, '基础数据', '', 1, 1),
(3, '类别显示类型', 'Base/BaseTable.aspx?type=01', 2, 1),
(4, '员工组', 'Base/BaseTable.aspx?type=02&group=1', 2, 2),
(5, '会员组', 'Base/BaseTable.aspx?type=02&group=0', 2, 3),
(6, '物流公司', 'Base/BaseTable.aspx?type=08', 2, 4),
(7, '产品单位', 'Base/BaseTable.aspx?type=09', 2, 5),
(8, '省份', 'Base/BaseTable.aspx?type=10', 2, 6),
(9, '基础数据(增值服务)', 'Base/BaseTable.aspx', 2, 7),
(10, '网站管理', '', 1, 2),
(11, '员工权限', 'Base/StaffRight.aspx', 10, 1),
(12, '留言管理', 'Base/Message.aspx', 10, 2),
(13, '在线客服', 'Base/fdqq.aspx', 10, 3),
(14, '在线支付', 'Base/pay.aspx', 10, 4),
(15, '模板编辑', 'Base/EditTemplate.aspx', 10, 5),
(16, '授权码', 'Base/assembly.aspx', 10, 6),
(17, '系统变量(增值服务)', 'Base/Server_var.aspx', 10, 7),
(18, '修改密码', '../administrator/admin.aspx', 10, 8);

INSERT INTO BaseTable(BaseType, TypeName, BaseName, BaseNo, BaseMemo, Sort) VALUES
('01', '类别显示类型', '文字列表', '1', '', 1),
('01', '类别显示类型', '图片列表', '2', '', 2),
('02', '会员组', '管理员', 'A00', '', 1),
('02', '会员组', '客服', 'A01', '', 2),
('02', '会员组', '普通会员', '001', '1', 3),
('02', '会员组', 'VIP会员', '002', '0.9', 4),
('08', '物流公司', '顺丰速运', '01', '', 1),
('08', '物流公司', '中通快递', '02', '', 2),
('09', '产品单位', '个', '01', '', 1),
('09', '产品单位', '箱', '02', '', 2),
('10', '省份', '广东', '01', '', 1);

-- 密码为MD5：admin/admin888（全部权限），staff/staff888（没有权限）
INSERT INTO UserInfo(UserName, Upwd, HeadFlag, MemuRight) VALUES
('admin', '7FEF6171469E80D32C0559F88B377245', 'A00', ',admin,1,2,3,4,5,6,7,8,9,10,11,12,13,14,15,16,17,18,'),
('staff', 'F0EA0EC0B11B280AB6E722F50ED542D7', 'A01', '');

INSERT INTO Message(MessText, MessMail, MessTex, MessMob, MessQQ, MessSkype, MessMsn, MessContent, UserName, MessTime)
WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 12)
SELECT '留言' || i, 'guest' || i || '@example.com', '020-1234567', '13800000000', '10000', '', '', '请问第' || i || '件商品有货吗？', '游客' || i, datetime('2026-01-01', '+' || i || ' hours') FROM n;

INSERT INTO Fdqq(qqName, qqNo, stype) VALUES ('售前客服', '10000', 0);
INSERT INTO OnlinePay(payNo, payId, payPwd) VALUES ('pay@example.com', '2088000000000000', 'paykey');
INSERT INTO webBase(TempName, assembly, IsAss) VALUES ('default', '', 0);
INSERT INTO System_Var(VarCode, VarName, VarValue, ValueType, Choose_Value) VALUES
('PageSize', '每页条数', '20', '0', ''),
('IsOpen', '网站开放', 'true', '1', 'true-是;false-否'),
('WebName', '网站名称', '网上商城', '2', ''),
('Discount', '默认折扣', '0.9', '3', ''),
('PayType', '付款方式', '1', '4', '1-支付宝;2-货到付款'),
('OpenDate', '开业日期', '2026-01-01', '5', '');
