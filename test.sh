#!/bin/bash
# Starts the service and checks its four web methods.
cd "$(dirname "$0")"
setsid ./start.sh & trap "kill -- -$!" EXIT
u=http://127.0.0.1:8080/XmlService.asmx passed=0 failed=0
for i in $(seq 120); do curl -sf $u >/dev/null && break; sleep 1; done
post() { curl -s $u/$1 -d "$2" | tr -d ' \n'; }
soap() { curl -s $u -H 'Content-Type: text/xml' -H "SOAPAction: \"http://tempuri.org/$1\"" -d "<Envelope xmlns=\"http://schemas.xmlsoap.org/soap/envelope/\"><Body><$1 xmlns=\"http://tempuri.org/\">$2</$1></Body></Envelope>"; }
check() { if [[ $2 == *$3* ]]; then ((passed++)); else ((failed++)); echo "FAIL: $1: $2"; fi; }
check InsertData "$(post InsertData 'name=Ann&age=30&emailid=a@x&salery=100')" '>1</int>'
check 'InsertData over SOAP' "$(soap InsertData '<name>Bob</name><age>40</age>')" '<InsertDataResult>1<'
check GetData "$(post GetData)" '<Name>Ann</Name><EmailId>a@x</EmailId><Age>30</Age><Salery>100</Salery>*<PkID>2</PkID><Name>Bob</Name><EmailId/><Age>40</Age>'
check UpdateData "$(post UpdateData 'name=Cy&age=31&emailid=c@x&salery=200&pkid=1')" '>1</int>'
check 'UpdateData of no row' "$(post UpdateData 'name=Dan&age=1&emailid=d&salery=1&pkid=9')" '>0</int>'
check DeleteData "$(post DeleteData pkid=2)" '>1</int>'
check 'DeleteData of no PkID' "$(soap DeleteData)" '<DeleteDataResult>-1<'
check 'GetData after UpdateData and DeleteData' "$(post GetData)" '<Name>Cy</Name><EmailId>c@x</EmailId><Age>31</Age><Salery>200</Salery></tblMyDemo></NewDataSet>'
echo "$passed passed, $failed failed"
((failed == 0))
